/*
 * Plain data holders for an effect timeline. FXSNode carries an identity (type code, GUID string,
 * name) and separate linked lists for each kind of parameter or shape attached to the node, plus
 * integer key frame positions and two display flags. FXS_STATE_OF_POSITION_AND_SIZE groups
 * position, size, angle, transparency and perspective floats in private fields that nothing in
 * this file reads or writes.
 */
using System.Collections.Generic;

namespace WELTEZA
{
    public class FXS_STATE_OF_POSITION_AND_SIZE
    {
        private float m_x;       //0.00 ~ 1.00
        private float m_y;       //0.00 ~ 1.00
        /// <summary>
        /// Width and height carry no range note, unlike x and y, so they need not share the 0 to 1
        /// scale.
        /// </summary>
        private float m_w;
        private float m_h;
        private float m_angle;
        private float m_transparency;
        private float m_x_perspective;   //원근감을 표현하기위한 기울기X
        private float m_y_perspective;   //원근감을 표현하기위한 기울기Y
    }

    public class FXSNode
    {
        public FXSNode()
        {
        }
        public int m_type;
        public string sGUID;
        public string sName;
        /// <summary>
        /// Every list is created empty with the node, so callers can append to it without a null
        /// check.
        /// </summary>
        public System.Collections.Generic.LinkedList<EFFECTPARAMPOSITION> List_Spacial = new System.Collections.Generic.LinkedList<EFFECTPARAMPOSITION>();
        public System.Collections.Generic.LinkedList<EFFECTPARAMTRANSPARENCY> List_Transparency = new System.Collections.Generic.LinkedList<EFFECTPARAMTRANSPARENCY>();
        public System.Collections.Generic.LinkedList<EFFECTTYPEELLIPSE> List_Ellipse = new System.Collections.Generic.LinkedList<EFFECTTYPEELLIPSE>();
        public System.Collections.Generic.LinkedList<EFFECTTYPEIMAGE> List_Image = new System.Collections.Generic.LinkedList<EFFECTTYPEIMAGE>();
        public System.Collections.Generic.LinkedList<EFFECTTYPERECTANGLE> List_Rectangle = new System.Collections.Generic.LinkedList<EFFECTTYPERECTANGLE>();
        public System.Collections.Generic.LinkedList<EFFECTTYPETEXT> List_Text = new System.Collections.Generic.LinkedList<EFFECTTYPETEXT>();
        public System.Collections.Generic.LinkedList<EFFECTTYPETRIANGLE> List_Triangles = new System.Collections.Generic.LinkedList<EFFECTTYPETRIANGLE>();
        public System.Collections.Generic.LinkedList<int> List_Key_Frame_Positions = new System.Collections.Generic.LinkedList<int>();    //Key_Frame 위치 체크용
        public bool bVisible;	    //show or hide in effec timeline
        public bool bLocked;	    //Lock status
    }
}
