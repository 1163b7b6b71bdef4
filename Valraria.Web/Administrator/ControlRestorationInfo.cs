/*
 * Remembers a control together with a control collection so that the control can later be put back
 * into it.
 */
using System.Web.UI;


using Valraria.Data;

namespace Valraria.Administrator
{
  public class ControlRestorationInfo
  {
    #region Fields

    private Control           _ctrl;
    private ControlCollection _coll;

    #endregion
    #region Properties

    public Control Control
    {
      get { return _ctrl; }
    }

    public ControlCollection Collection
    {
      get { return _coll; }
    }

    public bool IsValid
    {
      get { return (Control != null && Collection != null); }
    }

    #endregion

    public ControlRestorationInfo(Control ctrl, ControlCollection coll)
    {
      _ctrl = ctrl;
      _coll = coll;
    }

    /// <summary>
    /// Does nothing unless both the control and the collection were given; Add appends, so the
    /// control lands after any controls already there.
    /// </summary>
    public void Restore()
    {
      if (IsValid)
      {
        _coll.Add(_ctrl);
      }
    }
  }
}
