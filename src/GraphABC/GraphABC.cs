/*
 * Declares the brush fill modes and eight font style choices, where each mix of bold, italic and
 * underline has its own member.
 */
namespace GraphABC
{
  public enum BrushStyleType
  { 
    bsSolid,
    bsClear,
    bsHatch,
    bsGradient,
    bsNone,
  }
  public enum FontStyleType
  { 
    fsNormal,
    fsBold,
    fsItalic,
    fsBoldItalic,
    fsUnderline,
    fsBoldUnderline,
    fsItalicUnderline,
    fsBoldItalicUnderline,
  }
}
