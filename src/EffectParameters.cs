/*
 * Plain data records for visual effects: a float point, an effect's geometry, its transparency,
 * and style settings for ellipse, image, rectangle, text and triangle effects. None of the classes
 * has methods, so callers fill and read the fields directly. Only the array fields and
 * pt_Center_On_Start_Of_Sizing get objects at construction; the other reference fields start as
 * null.
 */
using System.Windows.Forms;

using System.Drawing;



namespace WELTEZA
{    
     public class EFFECTCOORDINATEPOINT
     {
         public float m_x;
         public float m_y;
     }
    
    public class EFFECTCOORDINATES
    {
        private EFFECTCOORDINATEPOINT m_point_Of_Rotation_Anchor;
        /// <summary>
        /// Allocating the array creates ten null slots, not ten points, so each element must be
        /// assigned before its m_x or m_y is read.
        /// </summary>
        private EFFECTCOORDINATEPOINT[] m_Points_In_VDM_Space = new EFFECTCOORDINATEPOINT[10];
        private EFFECTCOORDINATEPOINT[] m_Points_In_HW_ED_VDM_Space = new EFFECTCOORDINATEPOINT[10];
       
    }

    public class EFFECTPARAMPOSITION
    {
        
        /// <summary>
        /// Unlike pt_Center_On_Start_Of_Sizing, this point is not created here and stays null until
        /// a caller assigns one.
        /// </summary>
        public EFFECTCOORDINATEPOINT m_pt_Center;

        public float m_X;
        public float m_Y;
        public float m_W;
        public float m_H;

        public float m_fratio_w;
        public float m_Rotation_Angle_In_Degrees;

        /// <summary>
        /// The *_On_Start_Of_* fields keep copies of values from the start of a move, rotation or
        /// resize, separate from the live values above.
        /// </summary>
        public float m_X_On_Start_Of_Moving;
        public float m_Y_On_Start_Of_Moving;

        /// <summary>
        /// The mouse positions are whole-number ints, while the geometry fields are floats.
        /// </summary>
        public int  i_mouse_x_on_start_of_moving;
	    public int  i_mouse_y_on_start_of_moving;

	    public float f_Rotation_Angle_In_Degrees_on_start_of_rotation;
	    

	    public float m_X_On_Start_Of_Sizing;
        public float m_Y_On_Start_Of_Sizing;
        public float m_W_On_Start_Of_Sizing;
        public float m_H_On_Start_Of_Sizing;

        public EFFECTCOORDINATEPOINT pt_Center_On_Start_Of_Sizing = new EFFECTCOORDINATEPOINT();

        public bool bKeepAspectRatio;
    }
  
    
    public class EFFECTPARAMTRANSPARENCY
    {
        /// <summary>
        /// Stored as a plain int, with no range enforced here.
        /// </summary>
        public int m_transparency;
    }

    public class EFFECTTYPEELLIPSE
    {
        public Color m_rgbBackground;
        public bool m_bShowBackground;
        public Color m_rgbBorder;
        public int m_iBorderSize;
    }

    public class EFFECTTYPEIMAGE
    {
        public string sPathToImage;
    }

     public class EFFECTTYPERECTANGLE
     {
         
         public Color m_rgbBorder;
         public int m_iBorderSize;
         public bool m_bShowBackground;
         public Color m_rgbBackground;
     }
    

    public class EFFECTTYPETEXT
    {
        public string sText;
        public string sFontFamily;
        public int m_alignment;

        public bool m_bBold;
        public bool m_bItalic;
        public bool m_bUnderline;
        public bool m_bStrikeout;
        
        public Color m_rgbFace;
        public bool m_bShowFace;

        public Color m_rgbBackground;
        public bool m_bShowBackground;

        public Color m_rgbBorder;
        public bool m_bShowBorder;
        public int m_iBorderSize;

    }

    
    public class EFFECTTYPETRIANGLE
    {
        
        public Color m_rgbBackground;
        public bool m_bShowBackground;
        public Color m_rgbBorder;
        public int m_iBorderSize;
        /// <summary>
        /// A plain int, with no range check in this class.
        /// </summary>
        public int m_index_of_vertex_position;
        
    }
}
