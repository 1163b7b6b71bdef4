namespace MWS.Data {
    
    
    /// <remarks/>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.VSDesigner", "4.0.30319.34209")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Valraria.WebService.Data")]
    public partial class ErrorMessage
    {
        
        /// <remarks/>
        public string Detail;
        
        /// <remarks/>
        public string Message;
    }
}
