using System.Windows.Forms;

namespace WELTEZA
{
    public enum EffectHAlign
    {
        HAleft = 0,
        HAcenter,
        HAright,
        HAspecific,
    }
    public enum EffectVAlign
    {
        VAtop = 0,
        VAmiddle,
        VAbottom,
        VAspecific,
    }
    /// <summary>
    /// Points run clockwise from left top; the repeated left top closes the polygon, and PTI_EOL
    /// must stay last.
    /// </summary>
    public enum PtIdentifier
    {
        PTI_left_top = 0,
        PTI_center_top,
        PTI_right_top,
        PTI_right_middle,
        PTI_right_bottom,
        PTI_center_bottom,
        PTI_left_bottom,
        PTI_left_middle,
        PTI_left_top_again_to_close_polygon,
        PTI_center,
        PTI_EOL                              // end of PTI_xxx list
    }
    /// <summary>
    /// Vertex values follow the first eight PtIdentifier entries in the same order.
    /// </summary>
    public enum TriangleVertex
    {
        const_TRIANGLE_VERTEX_at_LEFT_TOP = 0,
        const_TRIANGLE_VERTEX_at_CENTER_TOP,
        const_TRIANGLE_VERTEX_at_RIGHT_TOP,
        const_TRIANGLE_VERTEX_at_RIGHT_MIDDLE,
        const_TRIANGLE_VERTEX_at_RIGHT_BOTTOM,
        const_TRIANGLE_VERTEX_at_CENTER_BOTTOM,
        const_TRIANGLE_VERTEX_at_LEFT_BOTTOM,
        const_TRIANGLE_VERTEX_at_LEFT_MIDDLE,
    };
}
