/*
 * Holds a row and column position paired with an AttrbiuteItem, as a plain mutable holder whose
 * setters store any value without validation.
 */
namespace Norvatec.Windows.Wpf.MiniFmrte;

public class ItemPosition
{
  private int row;
  private int column;
  private AttrbiuteItem attributeInfo;

  public AttrbiuteItem AttributeInfo
  {
    get
    {
      return attributeInfo;
    }
    set
    {
      attributeInfo = value;
    }
  }
  public int Row
  {
    get
    {
      return row;
    }
    set
    {
      row = value;
    }
  }
  public int Column
  {
    get
    {
      return column;
    }

    set
    {
      column = value;
    }
  }
}
