/*
 * Shared enumerations and integer constant sets naming alignment modes, the points around a box,
 * triangle vertex positions, layer kinds, drag modes and export formats; they hold values only, no
 * logic.
 */
using System.Windows.Forms;

namespace WELTEZA
{
    public enum EffectHAlign
    {
        HAleft = 0,
        HAcenter,
        HAright,
        /// <summary>
        /// Value 3: the fixed positions take 0 to 2, and VAspecific below is also 3.
        /// </summary>
        HAspecific,
    }
    public enum EffectVAlign
    {
        VAtop = 0,
        VAmiddle,
        VAbottom,
        VAspecific,
    }
    public enum PtIdentifier
    {
        /// <summary>
        /// Points run clockwise from the top-left corner through each edge midpoint, so 0 to 7
        /// trace the box outline.
        /// </summary>
        PTI_left_top = 0,
        PTI_center_top,
        PTI_right_top,
        PTI_right_middle,
        PTI_right_bottom,
        PTI_center_bottom,
        PTI_left_bottom,
        PTI_left_middle,
        /// <summary>
        /// Repeating the first point as 8 closes a nine-point outline; PTI_center is 9 and PTI_EOL
        /// 10.
        /// </summary>
        PTI_left_top_again_to_close_polygon,
        PTI_center,
        PTI_EOL                              // end of PTI_xxx list
    }
    public enum TriangleVertex
    {
        /// <summary>
        /// Same order and values 0 to 7 as the first eight PtIdentifier entries.
        /// </summary>
        const_TRIANGLE_VERTEX_at_LEFT_TOP = 0,
        const_TRIANGLE_VERTEX_at_CENTER_TOP,
        const_TRIANGLE_VERTEX_at_RIGHT_TOP,
        const_TRIANGLE_VERTEX_at_RIGHT_MIDDLE,
        const_TRIANGLE_VERTEX_at_RIGHT_BOTTOM,
        const_TRIANGLE_VERTEX_at_CENTER_BOTTOM,
        const_TRIANGLE_VERTEX_at_LEFT_BOTTOM,
        const_TRIANGLE_VERTEX_at_LEFT_MIDDLE,
    };
    /// <summary>
    /// Layer kinds kept in FXSNode.m_type; the values follow tab pages 1 to 5 less one.
    /// </summary>
    public static class EFFECTTYPES
    {
        public const int EFFECT_IMAGE = 0;
        public const int EFFECT_TEXT = 1;
        public const int EFFECT_RECTANGLE = 2;
        public const int EFFECT_ELLIPSE = 3;
        public const int EFFECT_TRIANGLE = 4;
        public const int EFFECT_AUDIO = 5;
    }
    public enum e_TextAlignment
    {
        left = 0,
        center,
        right,
    }
    /// <summary>
    /// What a drag on the canvas does: 0 moves, 1 to 4 size from the top-left, top-right,
    /// bottom-left and bottom-right handles, 5 rotates.
    /// </summary>
    public static class FXSMOUSEMANIPULATION
    {
        public const int MANIPULATION_MOVE = 0;
        public const int MANIPULATION_SIZE_LEFT_TOP = 1;
        public const int MANIPULATION_SIZE_RIGHT_TOP = 2;
        public const int MANIPULATION_SIZE_LEFT_BOTTOM = 3;
        public const int MANIPULATION_SIZE_RIGHT_BOTTOM = 4;
        public const int MANIPULATION_ROTATE = 5;
    }
    public static class EXPORT_TYPES
    {
        public const int EXPORTINGGIF = 0;
        public const int EXPORTINGWEBP = 1;
    }
}
