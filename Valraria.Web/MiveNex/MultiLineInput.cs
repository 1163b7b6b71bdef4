using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using System.Web.UI.MobileControls.Adapters;


namespace MiveNex
{
    /// <summary>
    /// Mobile text box that stores line breaks inside Text as the marker "&amp;nlch;" and reports a
    /// change when a posted value differs from the stored one.
    /// </summary>
    public class MultiLineInput : TextBox, IPostBackDataHandler
    {
        #region constants

        public const string strRowsConstName = "Rows";
        public const string strColsConstName = "Cols";

        #endregion

        #region public properties
        /// <summary>
        /// Gets or sets the Rows attribute which displays the number of rows on the control
        /// </summary>
        public int Rows
        {
            get
            {
                object rows = this.ViewState[strRowsConstName];
                // Zero when never set, and it is written out as rows="0".
                if (rows == null)
                {
                    return 0;
                }
                else
                {
                    return (int)rows;
                }
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(strRowsConstName, value, "Negative!");
                }
                this.ViewState[strRowsConstName] = value;
            }
        }

        /// <summary>
        /// Gets or sets the Cols attribute which displays the number of columns on the control
        /// </summary>
        public int Cols
        {
            get
            {
                object cols = this.ViewState[strColsConstName];
                // Zero when never set, and it is written out as cols="0".
                if (cols == null)
                {
                    return 0;
                }
                else
                {
                    return (int)cols;
                }
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(strColsConstName, value, "Negative!");
                }
                this.ViewState[strColsConstName] = value;
            }
        }

        /// <summary>
        /// Gets or sets the textarea text
        /// </summary>
        public string TextValue
        {
            get
            {
                // Text holds "&nlch;" in place of line breaks; "a&nlch;b" comes back as "a\r\nb".
                // A literal "&nlch;" typed by a user is also turned into a line break.
                return Text.Replace("&nlch;", "\r\n");
            }
            set
            {
                // Only "\r\n" pairs are encoded; a lone "\n" or "\r" stays as it is. A null value
                // throws here.
                Text = value.Replace("\r\n", "&nlch;");
            }
        }
        #endregion

        #region IPostBackDataHandler Members

        /// <summary>
        /// Loads the post data
        /// </summary>
        public virtual bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            // Compare in decoded form so that a posted value with real line breaks matches the
            // stored encoded text.
            string oldValue = TextValue;
            // Null when the key is missing from the post; that then differs from any stored value
            // and reaches the TextValue setter.
            string newValue = postCollection[postDataKey];
            if (((oldValue == null) || !oldValue.Equals(newValue)))
            {
                TextValue = newValue;
                // Returning true makes the page call RaisePostDataChangedEvent later in the
                // postback.
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region IPostBackDataHandler Members

        /// <summary>
        /// Text Changed
        /// </summary>
        public event System.EventHandler TextChanged;

        /// <summary>
        /// Raises the post data changed event
        /// </summary>
        public virtual void RaisePostDataChangedEvent()
        {
            OnTextChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Executes when the post data changed
        /// </summary>
        protected virtual void OnTextChanged(System.EventArgs e)
        {
            if ((TextChanged != null))
            {
                TextChanged(this, e);
            }
        }

        #endregion



    }
}
