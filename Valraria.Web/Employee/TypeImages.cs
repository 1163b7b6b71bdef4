using System.Collections;

namespace Valraria.Employee
{
    /// <summary>
    /// This class enables an application to set the image url for each type.
    /// This object needs to be passed to ClientArea page or derived from ClientArea page (AbEntry, Opportunity, etc)
    /// </summary>
    public class TypeImages
    {
        private Hashtable typeImages;

        /// <summary>
        /// Adding a type that is already there throws, because Hashtable.Add does not allow
        /// duplicate keys.
        /// </summary>
        public void Add(string type, string imageUrl)
        {
            if (this.typeImages == null)
            {
                this.typeImages = new Hashtable();
            }
            this.typeImages.Add(type, imageUrl);
        }

        /// <summary>
        /// Gives null for an unknown type. It also throws if Add was never called, because the
        /// table is created on the first Add.
        /// </summary>
        public string GetImage(string type)
        {
            return this.typeImages[type] as string;
        }

        public Valraria.Web.ImageTag GetImageTag(string type)
        {
            return new Valraria.Web.ImageTag(this.typeImages[type] as string);
        }
    }
}
