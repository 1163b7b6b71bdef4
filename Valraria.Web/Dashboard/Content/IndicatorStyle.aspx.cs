using System;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using System.IO;
using Valraria.Administrator;
namespace Valraria.Dashboard.Content
{
    /// <summary>
    /// This page should be loaded in a <iframe> element
    /// and then set it width/hight property to 100% for width and 
    /// <body> element height minus 50 px for height, so if no style image
    /// found, so <iframe> size will stay normal (not make it big)
    /// </summary>
    public class IndicatorStyle : System.Web.UI.Page, IRequiresSessionState
    {
        #region Constants

        private const int IMG_BORDER_WIDTH = 3;

        //*******
        //NOTE: If a new type of image is added for an Indicator style, the images must be named the following as theese constants below & must end in numbers for example. "angularGauge1.jpg"
        //filenames for style images for different indicators
        private const string AngularGaugeImgFilename = "angular_{0}.png";
        private const string LinearGaugeImgFilename = "numeric_{0}.png";
        private const string NumericLEDGaugeImgFilename = "numeric_{0}.png";
        private const string NumericGaugeImgFilename = "numeric_{0}.png";
        private const string ThermometerGaugeImgFilename = "";
        private const string ColorBarImgFilename = "colorBar_{0}.jpg";
        private const string BarChartImgFilename = "colorBar_{0}.jpg"; //a bar chart uses the same image as color bar
        private const string PieChartImgFilename = "pie_BG{0}.jpg";
        #endregion

        #region Page Controls
        /// <summary>
        /// Control declarations.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTitle pageTitle;
        
        /// <summary>
        /// PlaceHolder image control.
        /// </summary>
        protected System.Web.UI.WebControls.PlaceHolder phImages;

        protected System.Web.UI.HtmlControls.HtmlForm IndicatorStyleForm;

        /// <summary>
        /// The <see cref="System.Web.UI.HtmlControls.HtmlInputHidden"/> that has the value of the selected image filename
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedImgFilename;
        #endregion

        #region Class Properties

		/// <summary>
		/// User Profile.
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
		}

		/// <summary>
		/// Web application instance.
		/// </summary>
		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)base.Context.ApplicationInstance; }
		}

        #endregion
        private string indicatorType;
        private string selectedImg;
        private string iframeHeight;
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;
        private void SetInterfaceStrings()
        {
            // The string resource manager must already be in session before DataBind runs, because
            // the page's binding expressions presumably read from it.
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["stringResourceMgr"];
            this.DataBind();
        }

        #region Event Handling

        protected void Page_Load(object sender, EventArgs e)
        {
            SetInterfaceStrings();
            try
            {
                // Indexing Request returns null for a missing key, so ToString throws and the
                // catch turns the value into an empty string. The same pattern is used for the
                // next two parameters.
                indicatorType = Request["indicatorType"].ToString();
            }
            catch
            {
                indicatorType = "";
            }
            try
            {
                selectedImg = Request["selectedImg"].ToString();
            }
            catch
            {
                selectedImg = "";
            }
            try
            {
                iframeHeight = Request["iframeHeight"].ToString();
                // Scales the frame height by 0.56, truncated toward zero: an iframeHeight of 800
                // gives 448. A missing or non-numeric value throws and is swallowed, so
                // maxImgHeight keeps its default of 30.
                maxImgHeight = (int)(int.Parse(iframeHeight) * 0.56); //800px= 450px

            }
            catch
            {
            }

            if (!string.IsNullOrEmpty(indicatorType))
            {
                // A non-numeric indicatorType throws here and is not caught. Values that match no
                // case load no images.
                switch (int.Parse(indicatorType))
                {
                    case (int)GaugeFeature.IndicatorType.AngularGauge:
						LoadStyleImages(AngularGaugeImgFilename);
						break;

					case (int)GaugeFeature.IndicatorType.LinearGauge:
						LoadStyleImages(LinearGaugeImgFilename);
						break;

					case (int)GaugeFeature.IndicatorType.NumericLEDGauge:
						LoadStyleImages(NumericLEDGaugeImgFilename);
						break;
                    
                    case (int)GaugeFeature.IndicatorType.NumericGauge:
						LoadStyleImages(NumericGaugeImgFilename);
						break;
                    
                    // No thermometer style images are loaded, so the placeholder stays empty and
                    // nothing is preselected.
                    case (int)GaugeFeature.IndicatorType.ThermometerGauge:
						break;
					
                    case (int)GaugeFeature.IndicatorType.ColorBar:
						LoadStyleImages(ColorBarImgFilename);
						break;
					
                    case (int)GaugeFeature.IndicatorType.BarChart:
						LoadStyleImages(BarChartImgFilename);
						break;
					
                    case (int)GaugeFeature.IndicatorType.PieChart:
						LoadStyleImages(PieChartImgFilename);
                        break;
					
                    default:
						//do nothing
						break;
                }
                
            }


        }

        #endregion

        #region Images

        /// <summary>
        /// Fallback cap on rendered image height, used only when iframeHeight is absent or not a
        /// valid integer.
        /// </summary>
        private int maxImgHeight = 30;
        
        /// <summary>
        /// Loads style images, sized to the iFrame height, and sets the client side OnClick function 
        /// to write value to hidden field on the page
        /// Loads all Images with filename ending with numbers from 1 up to 16
        /// </summary>
        /// <param name="imgFilename">filename to search for, ends with a number</param>
        private void LoadStyleImages(string imgFilename)
        {
            //Loads all Images with filename ending with numbers from 1 up to 16
            for (int i = 1; i < 17; i++)
            {
                // The filename pattern must contain {0} to vary with i. A pattern without it would
                // yield the same name on all 16 passes, which would give several controls the same
                // ID.
                string filename = string.Format(imgFilename, i.ToString());
                // Both the URL and the physical path are cut at the first "Content" segment, so
                // the images folder must sit beside Content. If "Content" is not found, IndexOf
                // returns -1 and Substring throws.
                string imgUrl = Request.Url.AbsolutePath.Substring(0,
                                                                   Request.Url.AbsolutePath.IndexOf("Content")) + "images/" + filename;
                string imgPath = Request.PhysicalPath.Substring(0,
                                                                   Request.PhysicalPath.IndexOf("Content")) + @"images\" + filename;
                if (File.Exists(imgPath)) //if file found
                {
                    System.Web.UI.WebControls.Image imgControl = new System.Web.UI.WebControls.Image();
                    // The filename becomes the control ID, and SelectDefaultImage matches the
                    // requested selectedImg against these IDs.
                    imgControl.ID = filename;
                    imgControl.ImageUrl = imgUrl;
                    imgControl.BorderWidth = Unit.Pixel(IMG_BORDER_WIDTH);
                    imgControl.BorderStyle = BorderStyle.Solid;
                    imgControl.BorderColor = Color.White;
                    imgControl.Attributes.Add("onclick", "SelectImage('" + filename + "');");

                    //make image fit in the available space if its too big
                    System.Drawing.Image sysDrawingImg = System.Drawing.Image.FromFile(imgPath);
                    // Only the height is set, so the browser keeps the aspect ratio. Images
                    // already within the cap render at their own size.
                    if (sysDrawingImg.Height > maxImgHeight)
                    {
                        imgControl.Height = Unit.Pixel(maxImgHeight);
                    }
                    sysDrawingImg.Dispose();
                    phImages.Controls.Add(imgControl);
                }
            }

            SelectDefaultImage();

        }

        private void SelectDefaultImage()
        {
            // If no image files were found, no default is selected and no script is emitted.
            if (phImages.Controls.Count > 0)
            {
                System.Web.UI.WebControls.Image defaultImgControl = (System.Web.UI.WebControls.Image)phImages.Controls[0];
                string selectedFilename = phImages.Controls[0].ID;

                if (!string.IsNullOrEmpty(selectedImg))
                {
                    foreach (System.Web.UI.Control imageControl in phImages.Controls)
                    {
                        // Case-insensitive match. With no match, the first image found stays
                        // selected. If several match, the last one in the list wins.
                        if (imageControl.ID.ToUpper() == selectedImg.ToUpper())
                        {
                            defaultImgControl = (System.Web.UI.WebControls.Image)imageControl;
                            selectedFilename = selectedImg;
                        }
                    }
                }

                

                // Bar and pie charts get a grey border and the hidden field is filled on the
                // server. Other types emit a startup call to SelectImage on the client, so that
                // page script must exist.
                if (int.Parse(indicatorType) == (int)GaugeFeature.IndicatorType.BarChart ||
                    int.Parse(indicatorType) == (int)GaugeFeature.IndicatorType.PieChart)
                {
                    defaultImgControl.BorderColor = Color.FromArgb(153, 153, 153);
                    hidSelectedImgFilename.Value = selectedFilename;
                }
                else
                {
                    this.Controls.Add(new LiteralControl(Valraria.Dashboard.SessionManagement.ScriptEnclose("SelectImage('" + selectedFilename + "');")));
                }
            }
        }

        #endregion Images

        #region Web Form Designer generated code
        /// <summary>
        /// Raise the <see cref="System.Web.UI.Control.Init"/> event. This call is required by the ASP.NET Web Form Designer.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

    }
}
