/*
 * Works out the state of a shape, image or transparency effect at a given frame from a node's
 * keyframes. Each method scans the node's keyframe position list and, when the frame sits exactly
 * on a keyframe, returns the element stored at the same index in the matching parallel list. When
 * there is no exact match and the frame lies before the value Return_First_Key_Frame_Index_in_FXS
 * gives, the method returns null. Otherwise it finds the nearest keyframes before and after the
 * frame. Rectangles, ellipses and triangles get their border color, border width and background
 * color blended by a whole-number percentage, and transparency is blended the same way; images and
 * the remaining settings come from the earlier keyframe. All the methods share a set of color
 * scratch fields that each call overwrites before reading them.
 */
namespace WELTEZA
{
    using System;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Linq;
    using System.Windows.Forms;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Scratch values for blending one color channel: the previous and next keyframe
        /// components, their absolute difference, the percentage offset and the resulting
        /// component. Each shape method fills them for the border color and then again for the
        /// background color, so no value here carries over from one color or one call to the next.
        /// </summary>
        private int irprevious;
        private int igprevious;
        private int ibprevious;
        private int irnext;
        private int ignext;
        private int ibnext;
        private int idifR;
        private int idifG;
        private int idifB;
        private int ioffsetRbypercentage;
        private int ioffsetGbypercentage;
        private int ioffsetBbypercentage;
        private int irfinal;
        private int igfinal;
        private int ibfinal;
        /// <summary>
        /// Blended color built from the three final channels with alpha fixed at 255, then copied
        /// into the returned shape; it is overwritten on each use.
        /// </summary>
        private Color colorfinal;
        /// <summary>
        /// Holds the absolute difference between two keyframe transparency values, and is used only
        /// inside the transparency blend.
        /// </summary>
        private int iwaux1 = 0;

        #region Rectangle methods

        /// <summary>
        /// Returns the rectangle for a frame. At an exact keyframe it returns the stored object,
        /// before the first keyframe it returns null, and with no later keyframe it returns the
        /// earlier keyframe's object. Between two keyframes it returns a new rectangle whose colors
        /// and border width are blended. List_Rectangle is read with the same index as
        /// List_Key_Frame_Positions, so the two lists must stay in step.
        /// </summary>
        private EFFECTTYPERECTANGLE Return_FXS_Rectangle_By_Frame(FXSNode fxsnodeaux, int iframenumber)
        {
            EFFECTTYPERECTANGLE rectangleprevious = null;
            EFFECTTYPERECTANGLE rectanglenext = null;
            EFFECTTYPERECTANGLE rectanglecurrent = null;
            bool bisfullkeyframe = false;
            int ifullkeyframe = -1;
            int ikeyframeindex = -1;

            // Linear scan for a keyframe placed exactly on the requested frame; the break keeps
            // the first match if a position appears twice.
            for (int k = 0; k < fxsnodeaux.List_Key_Frame_Positions.Count(); k++)
            {
                ifullkeyframe = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(k);
                if (ifullkeyframe == iframenumber)
                {
                    bisfullkeyframe = true;
                    ikeyframeindex = k;
                    break;
                }
            }

            // The returned value is compared with a frame number, so when there is no exact match
            // and it lies after the requested frame, there is no rectangle to show yet.
            int ifirstkeyframe = this.Return_First_Key_Frame_Index_in_FXS(fxsnodeaux);

            if (ikeyframeindex == -1 && ifirstkeyframe > iframenumber)
            {
                return null;
            }

            // The exact keyframe's object is returned by reference, not copied, so a caller that
            // changes it changes the stored keyframe as well.
            if (bisfullkeyframe == true)
            {
                rectanglecurrent = fxsnodeaux.List_Rectangle.ElementAt<EFFECTTYPERECTANGLE>(ikeyframeindex);
                return rectanglecurrent;
            }

            // inearestprevious and inearestnext hold frame positions, while iclosestprevious and
            // iclosestnext hold list indices; -1 means none was found. idifinicial starts at
            // 100000, so a keyframe that many frames away or farther is never chosen.
            int inearestprevious = -1;
            int inearestnext = -1;
            int idif = -1;
            int idifinicial = 100000;
            int iclosestprevious = -1;
            int iclosestnext = -1;
            // Finds the keyframe with the smallest positive distance before the frame; the strict
            // comparison keeps the first listed one on ties. Example: keyframes at 0, 10 and 30
            // with frame 15 give differences 15, 5 and -15, so position 10 is chosen.
            for (int j = 0; j < fxsnodeaux.List_Key_Frame_Positions.Count(); j++)
            {
                int icurrentframeposition = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(j);
                idif = iframenumber - icurrentframeposition;
                if (idif > 0)
                {
                    if (idif < idifinicial)
                    {
                        idifinicial = idif;
                        iclosestprevious = j;
                        inearestprevious = icurrentframeposition;
                    }
                }
            }

            // get previous key frame position
            if (iclosestprevious >= 0) rectangleprevious = fxsnodeaux.List_Rectangle.ElementAt<EFFECTTYPERECTANGLE>(iclosestprevious);

            // get next key frame position
            idif = -1;
            idifinicial = 100000;
            // Mirror search for the closest keyframe after the frame, comparing the negated
            // difference. Continuing the example, only 30 gives a negative difference (-15), so
            // inearestnext becomes 30.
            for (int i = 0; i < fxsnodeaux.List_Key_Frame_Positions.Count(); i++)
            {
                int icurrentframeposition = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(i);
                idif = iframenumber - icurrentframeposition;
                if (idif < 0)
                {
                    if (idif * -1 < idifinicial)
                    {
                        idifinicial = idif * -1;
                        iclosestnext = i;
                        inearestnext = icurrentframeposition;
                    }
                }
            }
            // get next key frame position
            if (iclosestnext >= 0) rectanglenext = fxsnodeaux.List_Rectangle.ElementAt<EFFECTTYPERECTANGLE>(iclosestnext);


            // if there is no next rectangle, maintain previous
            if (rectanglenext == null) return rectangleprevious;

            // Always null at this point, because the exact keyframe case has already returned, so
            // between two keyframes a new rectangle is always built.
            if (rectanglecurrent == null)
            {
                rectanglecurrent = new EFFECTTYPERECTANGLE();


                // The frame's position between the two keyframes as a truncated whole percentage.
                // Example: previous 10, next 30 and frame 15 give 5 * 100 / 20 = 25. Both searches
                // skip the frame itself, so ibetween is positive and ipercentage falls from 0 to
                // 99.
                int ibetween = inearestnext - inearestprevious;
                int idifferencetoprevious = iframenumber - inearestprevious;
                float fpercent = (float)(idifferencetoprevious * 100) / ibetween;
                int ipercentage = (int)fpercent;

                // Border Color
                irprevious = rectangleprevious.m_rgbBorder.R;
                igprevious = rectangleprevious.m_rgbBorder.G;
                ibprevious = rectangleprevious.m_rgbBorder.B;
                irnext = rectanglenext.m_rgbBorder.R;
                ignext = rectanglenext.m_rgbBorder.G;
                ibnext = rectanglenext.m_rgbBorder.B;

                // Each channel moves from the previous value toward the next by ipercentage of
                // their absolute difference. Integer division rounds the offset down, toward the
                // previous value. Example: red going from 200 to 100 at 25 percent gives a
                // difference of 100, an offset of 25 and a final value of 175. Any alpha on the
                // keyframes is replaced by 255.
                idifR = 0;
                idifG = 0;
                idifB = 0;
                if (irprevious <= irnext) { idifR = irnext - irprevious; } else { idifR = irprevious - irnext; }
                if (igprevious <= ignext) { idifG = ignext - igprevious; } else { idifG = igprevious - ignext; }
                if (ibprevious <= ibnext) { idifB = ibnext - ibprevious; } else { idifB = ibprevious - ibnext; }

                ioffsetRbypercentage = (ipercentage * idifR) / 100;
                ioffsetGbypercentage = (ipercentage * idifG) / 100;
                ioffsetBbypercentage = (ipercentage * idifB) / 100;

                if (irprevious <= irnext) { irfinal = irprevious + ioffsetRbypercentage; } else { irfinal = irprevious - ioffsetRbypercentage; }
                if (igprevious <= ignext) { igfinal = igprevious + ioffsetGbypercentage; } else { igfinal = igprevious - ioffsetGbypercentage; }
                if (ibprevious <= ibnext) { ibfinal = ibprevious + ioffsetBbypercentage; } else { ibfinal = ibprevious - ioffsetBbypercentage; }

                colorfinal = Color.FromArgb(255, irfinal, igfinal, ibfinal);
                rectanglecurrent.m_rgbBorder = colorfinal;

                // Border Width
                int ibordersizeprevious = rectangleprevious.m_iBorderSize;
                int ibordersizenext = rectanglenext.m_iBorderSize;

                // Border width follows the same rule. Example: going from 2 to 10 at 25 percent
                // gives an offset of 25 * 8 / 100 = 2, so the width is 4.
                int idiffbordersize = 0;
                if (ibordersizeprevious <= ibordersizenext) idiffbordersize = ibordersizenext - ibordersizeprevious;
                else idiffbordersize = ibordersizeprevious - ibordersizenext;

                int ioffsetbordersize = (ipercentage * idiffbordersize) / 100;
                int ibordersizecurrent = 0;
                if (ibordersizeprevious <= ibordersizenext) ibordersizecurrent = ibordersizeprevious + ioffsetbordersize;
                else ibordersizecurrent = ibordersizeprevious - ioffsetbordersize;

                rectanglecurrent.m_iBorderSize = ibordersizecurrent;



                // The background color is blended the same way, reusing the scratch fields the
                // border color has just filled, so the border result must already be stored in
                // rectanglecurrent.
                irprevious = rectangleprevious.m_rgbBackground.R;
                igprevious = rectangleprevious.m_rgbBackground.G;
                ibprevious = rectangleprevious.m_rgbBackground.B;
                irnext = rectanglenext.m_rgbBackground.R;
                ignext = rectanglenext.m_rgbBackground.G;
                ibnext = rectanglenext.m_rgbBackground.B;

                // Background color
                idifR = 0;
                idifG = 0;
                idifB = 0;
                if (irprevious <= irnext) { idifR = irnext - irprevious; } else { idifR = irprevious - irnext; }
                if (igprevious <= ignext) { idifG = ignext - igprevious; } else { idifG = igprevious - ignext; }
                if (ibprevious <= ibnext) { idifB = ibnext - ibprevious; } else { idifB = ibprevious - ibnext; }

                ioffsetRbypercentage = (ipercentage * idifR) / 100;
                ioffsetGbypercentage = (ipercentage * idifG) / 100;
                ioffsetBbypercentage = (ipercentage * idifB) / 100;

                if (irprevious <= irnext) { irfinal = irprevious + ioffsetRbypercentage; } else { irfinal = irprevious - ioffsetRbypercentage; }
                if (igprevious <= ignext) { igfinal = igprevious + ioffsetGbypercentage; } else { igfinal = igprevious - ioffsetGbypercentage; }
                if (ibprevious <= ibnext) { ibfinal = ibprevious + ioffsetBbypercentage; } else { ibfinal = ibprevious - ioffsetBbypercentage; }

                colorfinal = Color.FromArgb(255, irfinal, igfinal, ibfinal);
                rectanglecurrent.m_rgbBackground = colorfinal;

                // Showing the background is not blended; it keeps the earlier keyframe's setting
                // until the next keyframe is reached. Other members keep whatever a new
                // EFFECTTYPERECTANGLE starts with.
                rectanglecurrent.m_bShowBackground = rectangleprevious.m_bShowBackground;
            }
            return rectanglecurrent;
        }

        #endregion

        #region Ellipse methods

        /// <summary>
        /// Returns the ellipse for a frame, using the same lookup as the rectangle method on
        /// List_Ellipse. An exact keyframe returns the stored object, a frame before the first
        /// keyframe returns null, and a frame with no later keyframe returns the earlier ellipse.
        /// Any other frame gets a new ellipse with its border color, border width and background
        /// color blended between the two surrounding keyframes.
        /// </summary>
        private EFFECTTYPEELLIPSE Return_FXS_Ellipse_By_Frame(FXSNode fxsnodeaux, int iframenumber)
        {
            EFFECTTYPEELLIPSE ellipseprevious = null;
            EFFECTTYPEELLIPSE ellipsenext = null;
            EFFECTTYPEELLIPSE ellipsecurrent = null;
            bool bisfullkeyframe = false;
            int ifullkeyframe = -1;
            int ikeyframeindex = -1;

            // Looks for a keyframe exactly on the frame; its index is also the index into
            // List_Ellipse, and the first duplicate position wins.
            for (int k = 0; k < fxsnodeaux.List_Key_Frame_Positions.Count(); k++)
            {
                ifullkeyframe = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(k);
                if (ifullkeyframe == iframenumber)
                {
                    bisfullkeyframe = true;
                    ikeyframeindex = k;
                    break;
                }
            }

            // No exact keyframe, and the returned value lies after the frame, means the ellipse
            // has not started yet, so the method returns null.
            int ifirstkeyframe = this.Return_First_Key_Frame_Index_in_FXS(fxsnodeaux);

            if (ikeyframeindex == -1 && ifirstkeyframe > iframenumber) return null;

            // The stored ellipse itself is returned, not a copy, at an exact keyframe.
            if (bisfullkeyframe == true)
            {
                ellipsecurrent = fxsnodeaux.List_Ellipse.ElementAt<EFFECTTYPEELLIPSE>(ikeyframeindex);
                return ellipsecurrent;
            }

            // These searches begin with a 100000-frame limit; -1 in the index variables means no
            // keyframe was found on that side.
            int inearestprevious = -1;
            int inearestnext = -1;
            int idif = -1;
            int idifinicial = 100000;
            int iclosestprevious = -1;
            int iclosestnext = -1;
            // Nearest keyframe strictly before the frame: the smallest positive difference wins,
            // and the first listed one is kept on a tie.
            for (int j = 0; j < fxsnodeaux.List_Key_Frame_Positions.Count(); j++)
            {
                int icurrentframeposition = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(j);
                idif = iframenumber - icurrentframeposition;
                if (idif > 0)
                {
                    if (idif < idifinicial)
                    {
                        idifinicial = idif;
                        iclosestprevious = j;
                        inearestprevious = icurrentframeposition;
                    }
                }
            }

            // get previous key frame position
            if (iclosestprevious >= 0) ellipseprevious = fxsnodeaux.List_Ellipse.ElementAt<EFFECTTYPEELLIPSE>(iclosestprevious);

            // get next key frame position
            idif = -1;
            idifinicial = 100000;
            // Nearest keyframe strictly after the frame, found by comparing the negated negative
            // difference.
            for (int i = 0; i < fxsnodeaux.List_Key_Frame_Positions.Count(); i++)
            {
                int icurrentframeposition = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(i);
                idif = iframenumber - icurrentframeposition;
                if (idif < 0)
                {
                    if (idif * -1 < idifinicial)
                    {
                        idifinicial = idif * -1;
                        iclosestnext = i;
                        inearestnext = icurrentframeposition;
                    }
                }
            }
            // get next key frame position
            if (iclosestnext >= 0) ellipsenext = fxsnodeaux.List_Ellipse.ElementAt<EFFECTTYPEELLIPSE>(iclosestnext);


            // if there is no next ellipse, maintain previous
            if (ellipsenext == null) return ellipseprevious;

            // Always true here, since the exact keyframe case returned earlier.
            if (ellipsecurrent == null)
            {
                ellipsecurrent = new EFFECTTYPEELLIPSE();

                // Truncated percentage of the way from the previous keyframe to the next. Example:
                // keyframes 40 and 43 with frame 41 give 100 / 3 = 33.33, so 33.
                int ibetween = inearestnext - inearestprevious;
                int idifferencetoprevious = iframenumber - inearestprevious;
                float fpercent = (float)(idifferencetoprevious * 100) / ibetween;
                int ipercentage = (int)fpercent;

                // Border Color
                irprevious = ellipseprevious.m_rgbBorder.R;
                igprevious = ellipseprevious.m_rgbBorder.G;
                ibprevious = ellipseprevious.m_rgbBorder.B;
                irnext = ellipsenext.m_rgbBorder.R;
                ignext = ellipsenext.m_rgbBorder.G;
                ibnext = ellipsenext.m_rgbBorder.B;

                // Per channel: absolute difference, then an offset of ipercentage * difference /
                // 100 rounded down, added or subtracted toward the next value. Example: blue going
                // from 0 to 255 at 33 percent gives 8415 / 100 = 84.
                idifR = 0;
                idifG = 0;
                idifB = 0;
                if (irprevious <= irnext) { idifR = irnext - irprevious; } else { idifR = irprevious - irnext; }
                if (igprevious <= ignext) { idifG = ignext - igprevious; } else { idifG = igprevious - ignext; }
                if (ibprevious <= ibnext) { idifB = ibnext - ibprevious; } else { idifB = ibprevious - ibnext; }

                ioffsetRbypercentage = (ipercentage * idifR) / 100;
                ioffsetGbypercentage = (ipercentage * idifG) / 100;
                ioffsetBbypercentage = (ipercentage * idifB) / 100;

                if (irprevious <= irnext) { irfinal = irprevious + ioffsetRbypercentage; } else { irfinal = irprevious - ioffsetRbypercentage; }
                if (igprevious <= ignext) { igfinal = igprevious + ioffsetGbypercentage; } else { igfinal = igprevious - ioffsetGbypercentage; }
                if (ibprevious <= ibnext) { ibfinal = ibprevious + ioffsetBbypercentage; } else { ibfinal = ibprevious - ioffsetBbypercentage; }

                colorfinal = Color.FromArgb(255, irfinal, igfinal, ibfinal);
                ellipsecurrent.m_rgbBorder = colorfinal;

                // Border Width
                int ibordersizeprevious = ellipseprevious.m_iBorderSize;
                int ibordersizenext = ellipsenext.m_iBorderSize;

                // Border width is blended by the same whole-percentage rule as the color channels.
                int idiffbordersize = 0;
                if (ibordersizeprevious <= ibordersizenext) idiffbordersize = ibordersizenext - ibordersizeprevious;
                else idiffbordersize = ibordersizeprevious - ibordersizenext;

                int ioffsetbordersize = (ipercentage * idiffbordersize) / 100;
                int ibordersizecurrent = 0;
                if (ibordersizeprevious <= ibordersizenext) ibordersizecurrent = ibordersizeprevious + ioffsetbordersize;
                else ibordersizecurrent = ibordersizeprevious - ioffsetbordersize;

                ellipsecurrent.m_iBorderSize = ibordersizecurrent;



                // The background color channels overwrite the shared scratch fields that the
                // border blend used.
                irprevious = ellipseprevious.m_rgbBackground.R;
                igprevious = ellipseprevious.m_rgbBackground.G;
                ibprevious = ellipseprevious.m_rgbBackground.B;
                irnext = ellipsenext.m_rgbBackground.R;
                ignext = ellipsenext.m_rgbBackground.G;
                ibnext = ellipsenext.m_rgbBackground.B;

                // Background color
                idifR = 0;
                idifG = 0;
                idifB = 0;
                if (irprevious <= irnext) { idifR = irnext - irprevious; } else { idifR = irprevious - irnext; }
                if (igprevious <= ignext) { idifG = ignext - igprevious; } else { idifG = igprevious - ignext; }
                if (ibprevious <= ibnext) { idifB = ibnext - ibprevious; } else { idifB = ibprevious - ibnext; }

                ioffsetRbypercentage = (ipercentage * idifR) / 100;
                ioffsetGbypercentage = (ipercentage * idifG) / 100;
                ioffsetBbypercentage = (ipercentage * idifB) / 100;

                if (irprevious <= irnext) { irfinal = irprevious + ioffsetRbypercentage; } else { irfinal = irprevious - ioffsetRbypercentage; }
                if (igprevious <= ignext) { igfinal = igprevious + ioffsetGbypercentage; } else { igfinal = igprevious - ioffsetGbypercentage; }
                if (ibprevious <= ibnext) { ibfinal = ibprevious + ioffsetBbypercentage; } else { ibfinal = ibprevious - ioffsetBbypercentage; }

                colorfinal = Color.FromArgb(255, irfinal, igfinal, ibfinal);
                ellipsecurrent.m_rgbBackground = colorfinal;

                // The background visibility flag is copied from the earlier keyframe rather than
                // blended.
                ellipsecurrent.m_bShowBackground = ellipseprevious.m_bShowBackground;
            }
            return ellipsecurrent;
        }

        #endregion

        #region Triangle methods

        /// <summary>
        /// Returns the triangle for a frame from List_Triangles, using the same exact-keyframe,
        /// before-first, after-last and in-between cases as the rectangle and ellipse methods. A
        /// blended triangle gets interpolated border color, border width and background color, and
        /// copies its remaining settings from the earlier keyframe.
        /// </summary>
        private EFFECTTYPETRIANGLE Return_FXS_Triangle_By_Frame(FXSNode fxsnodeaux, int iframenumber)
        {
            EFFECTTYPETRIANGLE triangleprevious = null;
            EFFECTTYPETRIANGLE trianglenext = null;
            EFFECTTYPETRIANGLE trianglecurrent = null;
            bool bisfullkeyframe = false;
            int ifullkeyframe = -1;
            int ikeyframeindex = -1;

            // Exact keyframe scan; the matching index also selects the triangle in List_Triangles.
            for (int k = 0; k < fxsnodeaux.List_Key_Frame_Positions.Count(); k++)
            {
                ifullkeyframe = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(k);
                if (ifullkeyframe == iframenumber)
                {
                    bisfullkeyframe = true;
                    ikeyframeindex = k;
                    break;
                }
            }

            // The returned value is compared against the frame; if it lies later and the frame is
            // not itself a keyframe, the method returns null.
            int ifirstkeyframe = this.Return_First_Key_Frame_Index_in_FXS(fxsnodeaux);

            if (ikeyframeindex == -1 && ifirstkeyframe > iframenumber)
            {
                return null;
            }

            // Returns the stored triangle object directly at an exact keyframe.
            if (bisfullkeyframe == true)
            {
                trianglecurrent = fxsnodeaux.List_Triangles.ElementAt<EFFECTTYPETRIANGLE>(ikeyframeindex);
                return trianglecurrent;
            }

            int inearestprevious = -1;
            int inearestnext = -1;
            int idif = -1;
            int idifinicial = 100000;
            int iclosestprevious = -1;
            int iclosestnext = -1;
            // Chooses the closest earlier keyframe, keeping the smallest positive difference below
            // the 100000 starting limit.
            for (int j = 0; j < fxsnodeaux.List_Key_Frame_Positions.Count(); j++)
            {
                int icurrentframeposition = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(j);
                idif = iframenumber - icurrentframeposition;
                if (idif > 0)
                {
                    if (idif < idifinicial)
                    {
                        idifinicial = idif;
                        iclosestprevious = j;
                        inearestprevious = icurrentframeposition;
                    }
                }
            }

            // get previous key frame position
            if (iclosestprevious >= 0) triangleprevious = fxsnodeaux.List_Triangles.ElementAt<EFFECTTYPETRIANGLE>(iclosestprevious);

            // get next key frame position
            idif = -1;
            idifinicial = 100000;
            // Chooses the closest later keyframe, keeping the smallest absolute value among the
            // negative differences.
            for (int i = 0; i < fxsnodeaux.List_Key_Frame_Positions.Count(); i++)
            {
                int icurrentframeposition = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(i);
                idif = iframenumber - icurrentframeposition;
                if (idif < 0)
                {
                    if (idif * -1 < idifinicial)
                    {
                        idifinicial = idif * -1;
                        iclosestnext = i;
                        inearestnext = icurrentframeposition;
                    }
                }
            }
            // get next key frame position
            if (iclosestnext >= 0) trianglenext = fxsnodeaux.List_Triangles.ElementAt<EFFECTTYPETRIANGLE>(iclosestnext);



            // if there is no next triangle, maintain previous
            if (trianglenext == null) return triangleprevious;

            // Reached only when the frame lies strictly between two keyframes, so trianglecurrent
            // is still null and a new triangle is created.
            if (trianglecurrent == null)
            {
                trianglecurrent = new EFFECTTYPETRIANGLE();

                // Example: previous 100, next 300 and frame 250 give 150 * 100 / 200 = 75 percent.
                int ibetween = inearestnext - inearestprevious;
                int idifferencetoprevious = iframenumber - inearestprevious;
                float fpercent = (float)(idifferencetoprevious * 100) / ibetween;
                int ipercentage = (int)fpercent;

                // Border Color
                irprevious = triangleprevious.m_rgbBorder.R;
                igprevious = triangleprevious.m_rgbBorder.G;
                ibprevious = triangleprevious.m_rgbBorder.B;
                irnext = trianglenext.m_rgbBorder.R;
                ignext = trianglenext.m_rgbBorder.G;
                ibnext = trianglenext.m_rgbBorder.B;

                // Channel blend toward the next keyframe. Example: green going from 40 to 80 at 75
                // percent gives 75 * 40 / 100 = 30, so 70.
                idifR = 0;
                idifG = 0;
                idifB = 0;
                if (irprevious <= irnext) { idifR = irnext - irprevious; } else { idifR = irprevious - irnext; }
                if (igprevious <= ignext) { idifG = ignext - igprevious; } else { idifG = igprevious - ignext; }
                if (ibprevious <= ibnext) { idifB = ibnext - ibprevious; } else { idifB = ibprevious - ibnext; }

                ioffsetRbypercentage = (ipercentage * idifR) / 100;
                ioffsetGbypercentage = (ipercentage * idifG) / 100;
                ioffsetBbypercentage = (ipercentage * idifB) / 100;

                if (irprevious <= irnext) { irfinal = irprevious + ioffsetRbypercentage; } else { irfinal = irprevious - ioffsetRbypercentage; }
                if (igprevious <= ignext) { igfinal = igprevious + ioffsetGbypercentage; } else { igfinal = igprevious - ioffsetGbypercentage; }
                if (ibprevious <= ibnext) { ibfinal = ibprevious + ioffsetBbypercentage; } else { ibfinal = ibprevious - ioffsetBbypercentage; }

                colorfinal = Color.FromArgb(255, irfinal, igfinal, ibfinal);
                trianglecurrent.m_rgbBorder = colorfinal;

                // Border Width
                int ibordersizeprevious = triangleprevious.m_iBorderSize;
                int ibordersizenext = trianglenext.m_iBorderSize;

                // Example: border width going from 6 to 2 at 75 percent gives an offset of 3,
                // subtracted to leave 3.
                int idiffbordersize = 0;
                if (ibordersizeprevious <= ibordersizenext) idiffbordersize = ibordersizenext - ibordersizeprevious;
                else idiffbordersize = ibordersizeprevious - ibordersizenext;

                int ioffsetbordersize = (ipercentage * idiffbordersize) / 100;
                int ibordersizecurrent = 0;
                if (ibordersizeprevious <= ibordersizenext) ibordersizecurrent = ibordersizeprevious + ioffsetbordersize;
                else ibordersizecurrent = ibordersizeprevious - ioffsetbordersize;

                trianglecurrent.m_iBorderSize = ibordersizecurrent;



                // The background color channels reuse the scratch fields after the border color
                // has already been stored.
                irprevious = triangleprevious.m_rgbBackground.R;
                igprevious = triangleprevious.m_rgbBackground.G;
                ibprevious = triangleprevious.m_rgbBackground.B;
                irnext = trianglenext.m_rgbBackground.R;
                ignext = trianglenext.m_rgbBackground.G;
                ibnext = trianglenext.m_rgbBackground.B;

                // Background color
                idifR = 0;
                idifG = 0;
                idifB = 0;
                if (irprevious <= irnext) { idifR = irnext - irprevious; } else { idifR = irprevious - irnext; }
                if (igprevious <= ignext) { idifG = ignext - igprevious; } else { idifG = igprevious - ignext; }
                if (ibprevious <= ibnext) { idifB = ibnext - ibprevious; } else { idifB = ibprevious - ibnext; }

                ioffsetRbypercentage = (ipercentage * idifR) / 100;
                ioffsetGbypercentage = (ipercentage * idifG) / 100;
                ioffsetBbypercentage = (ipercentage * idifB) / 100;

                if (irprevious <= irnext) { irfinal = irprevious + ioffsetRbypercentage; } else { irfinal = irprevious - ioffsetRbypercentage; }
                if (igprevious <= ignext) { igfinal = igprevious + ioffsetGbypercentage; } else { igfinal = igprevious - ioffsetGbypercentage; }
                if (ibprevious <= ibnext) { ibfinal = ibprevious + ioffsetBbypercentage; } else { ibfinal = ibprevious - ioffsetBbypercentage; }

                colorfinal = Color.FromArgb(255, irfinal, igfinal, ibfinal);
                trianglecurrent.m_rgbBackground = colorfinal;



                // The background flag and the vertex position index are not blended; both hold the
                // earlier keyframe's values until the next keyframe.
                trianglecurrent.m_bShowBackground = triangleprevious.m_bShowBackground;
                trianglecurrent.m_index_of_vertex_position = triangleprevious.m_index_of_vertex_position;
            }
            return trianglecurrent;
        }

        #endregion

        #region Image methods

        /// <summary>
        /// Returns the image for a frame from List_Image: the stored object at an exact keyframe,
        /// null before the first keyframe, and otherwise the earlier keyframe's image. Images are
        /// never blended.
        /// </summary>
        private EFFECTTYPEIMAGE Return_FXS_Image_By_Frame(FXSNode fxsnodeaux, int iframenumber)
        {
            EFFECTTYPEIMAGE imageprevious = null;
            EFFECTTYPEIMAGE imagenext = null;
            EFFECTTYPEIMAGE imagecurrent = null;

            bool bisfullkeyframe = false;
            int ifullkeyframe = -1;
            int ikeyframeindex = -1;

            // Exact keyframe scan; its index also indexes List_Image.
            for (int k = 0; k < fxsnodeaux.List_Key_Frame_Positions.Count(); k++)
            {
                ifullkeyframe = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(k);
                if (ifullkeyframe == iframenumber)
                {
                    bisfullkeyframe = true;
                    ikeyframeindex = k;
                    break;
                }
            }

            // A frame that is not a keyframe and lies before the returned value has no image, so
            // the method returns null.
            int ifirstkeyframe = this.Return_First_Key_Frame_Index_in_FXS(fxsnodeaux);

            if (ikeyframeindex == -1 && ifirstkeyframe > iframenumber)
            {
                return null;
            }

            if (bisfullkeyframe == true)
            {
                imagecurrent = fxsnodeaux.List_Image.ElementAt<EFFECTTYPEIMAGE>(ikeyframeindex);
                return imagecurrent;
            }

            int inearestprevious = -1;
            int inearestnext = -1;
            int idif = -1;
            int idifinicial = 100000;
            int iclosestprevious = -1;
            int iclosestnext = -1;
            // Closest earlier keyframe by smallest positive difference.
            for (int j = 0; j < fxsnodeaux.List_Key_Frame_Positions.Count(); j++)
            {
                int icurrentframeposition = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(j);
                idif = iframenumber - icurrentframeposition;
                if (idif > 0)
                {
                    if (idif < idifinicial)
                    {
                        idifinicial = idif;
                        iclosestprevious = j;
                        inearestprevious = icurrentframeposition;
                    }
                }
            }

            // get previous key frame position
            if (iclosestprevious >= 0) imageprevious = fxsnodeaux.List_Image.ElementAt<EFFECTTYPEIMAGE>(iclosestprevious);

            // get next key frame position
            idif = -1;
            idifinicial = 100000;
            // Closest later keyframe; it decides whether the frame is between keyframes or past
            // the last one.
            for (int i = 0; i < fxsnodeaux.List_Key_Frame_Positions.Count(); i++)
            {
                int icurrentframeposition = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(i);
                idif = iframenumber - icurrentframeposition;
                if (idif < 0)
                {
                    if (idif * -1 < idifinicial)
                    {
                        idifinicial = idif * -1;
                        iclosestnext = i;
                        inearestnext = icurrentframeposition;
                    }
                }
            }
            // get next key frame position
            if (iclosestnext >= 0) imagenext = fxsnodeaux.List_Image.ElementAt<EFFECTTYPEIMAGE>(iclosestnext);

            // if there is no next image, maintain previous
            if (imagenext == null) return imageprevious;

            if (imagecurrent == null)
            {
                int ibetween = inearestnext - inearestprevious;
                int idifferencetoprevious = iframenumber - inearestprevious;
                float fpercent = (float)(idifferencetoprevious * 100) / ibetween;
                int ipercentage = (int)fpercent;

                // Between two keyframes the earlier image object is returned as it stands, so the
                // image changes only when the frame reaches the next keyframe.
                imagecurrent = imageprevious;
            }
            return imagecurrent;
        }
        #endregion

        #region Transparency methods

        /// <summary>
        /// Returns the transparency for a frame from List_Transparency, using the same keyframe
        /// lookup as the shape methods. Between two keyframes it builds a new value whose
        /// m_transparency is blended linearly; otherwise it returns a stored object or null.
        /// </summary>
        private EFFECTPARAMTRANSPARENCY Return_FXS_Transparency_By_Frame(FXSNode fxsnodeaux, int iframenumber)
        {
            EFFECTPARAMTRANSPARENCY transparencyprevious = null;
            EFFECTPARAMTRANSPARENCY transparencynext = null;
            EFFECTPARAMTRANSPARENCY transparencycurrent = null;
            bool bisfullkeyframe = false;
            int ifullkeyframe = -1;
            int ikeyframeindex = -1;

            // Exact keyframe scan; the same index selects the entry in List_Transparency.
            for (int k = 0; k < fxsnodeaux.List_Key_Frame_Positions.Count(); k++)
            {
                ifullkeyframe = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(k);
                if (ifullkeyframe == iframenumber)
                {
                    bisfullkeyframe = true;
                    ikeyframeindex = k;
                    break;
                }
            }

            // With no exact keyframe and the returned value lying after the frame, no transparency
            // applies yet, so the method returns null.
            int ifirstkeyframe = this.Return_First_Key_Frame_Index_in_FXS(fxsnodeaux);

            if (ikeyframeindex == -1 && ifirstkeyframe > iframenumber)
            {
                return null;
            }

            if (bisfullkeyframe == true)
            {
                transparencycurrent = fxsnodeaux.List_Transparency.ElementAt<EFFECTPARAMTRANSPARENCY>(ikeyframeindex);
                return transparencycurrent;
            }

            int inearestprevious = -1;
            int inearestnext = -1;
            int idif = -1;
            int idifinicial = 100000;
            int iclosestprevious = -1;
            int iclosestnext = -1;
            // Closest earlier keyframe, limited to differences below 100000.
            for (int j = 0; j < fxsnodeaux.List_Key_Frame_Positions.Count(); j++)
            {
                int icurrentframeposition = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(j);
                idif = iframenumber - icurrentframeposition;
                if (idif > 0)
                {
                    if (idif < idifinicial)
                    {
                        idifinicial = idif;
                        iclosestprevious = j;
                        inearestprevious = icurrentframeposition;
                    }
                }
            }

            // get previous key frame position
            if (iclosestprevious >= 0) transparencyprevious = fxsnodeaux.List_Transparency.ElementAt<EFFECTPARAMTRANSPARENCY>(iclosestprevious);

            // get next key frame position
            idif = -1;
            idifinicial = 100000;
            // Closest later keyframe, found by the same limited search on the negated differences.
            for (int i = 0; i < fxsnodeaux.List_Key_Frame_Positions.Count(); i++)
            {
                int icurrentframeposition = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(i);
                idif = iframenumber - icurrentframeposition;
                if (idif < 0)
                {
                    if (idif * -1 < idifinicial)
                    {
                        idifinicial = idif * -1;
                        iclosestnext = i;
                        inearestnext = icurrentframeposition;
                    }
                }
            }
            // get next key frame position
            if (iclosestnext >= 0) transparencynext = fxsnodeaux.List_Transparency.ElementAt<EFFECTPARAMTRANSPARENCY>(iclosestnext);


            // if there is no next transparency, maintain previous
            if (transparencynext == null) return transparencyprevious;

            if (transparencycurrent == null)
            {
                // Truncated whole percentage between the two keyframes, as in the shape methods.
                int ibetween = inearestnext - inearestprevious;
                int idifferencetoprevious = iframenumber - inearestprevious;
                float fpercent = (float)(idifferencetoprevious * 100) / ibetween;
                int ipercentage = (int)fpercent;

                // Only m_transparency is set on the new object; any other members keep their
                // defaults.
                transparencycurrent = new EFFECTPARAMTRANSPARENCY();
                // A rising value is blended in float and then truncated. Example: going from 40 to
                // 90 at 25 percent gives 25 * 50 / 100 = 12.5, so 12 and a result of 52. Equal
                // values keep the previous one.
                if (transparencyprevious.m_transparency <= transparencynext.m_transparency)
                {
                    iwaux1 = transparencynext.m_transparency - transparencyprevious.m_transparency;
                    if (iwaux1 == 0) transparencycurrent.m_transparency = transparencyprevious.m_transparency;
                    else transparencycurrent.m_transparency = transparencyprevious.m_transparency + (int)((float)ipercentage * iwaux1 / 100f);
                }
                else
                {
                    // A falling value subtracts the truncated offset. Example: going from 90 to 40
                    // at 25 percent gives 90 - 12 = 78.
                    iwaux1 = transparencyprevious.m_transparency - transparencynext.m_transparency;
                    transparencycurrent.m_transparency = transparencyprevious.m_transparency - (int)((float)ipercentage * iwaux1 / 100f);
                }
            }
            return transparencycurrent;
        }

        #endregion
    }
}
