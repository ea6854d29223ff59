/*
 * Design-time property grid tab that lists only properties marked with RalsavelCategory and
 * supplies its own title and icon. The icon is rebuilt from embedded Base64 text on every read of
 * Bitmap: the text is decoded to bytes, loaded through a MemoryStream, copied into a standalone
 * Bitmap, and copied again by the getter. GetProperties gathers the RalsavelCategory instances on
 * the component's properties and passes them to TypeDescriptor as the attribute filter.
 * RalsavelCategory is a CategoryAttribute whose parameterless form uses a fixed category name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.Design;

namespace PELSANIA.RALSAVEL.Controls.Grid.Columns
{
    /// <summary>
    /// Zastępczy PropertyTab dla pustego PropertyTab zaszyte w .NET'cie. Pokazuje tylko właściwosci z tagiem [RalsavelCategory]
    /// </summary>
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public class RalsavelPropertyTab : PropertyTab
    {
        public RalsavelPropertyTab() : base()
        {

        }

        /// <summary>
        /// Base64 text of the tab icon, read by DeserializeFromBase64Text. It must stay valid
        /// Base64 of an image format GDI+ can load, or every read of Bitmap throws.
        /// </summary>
        private string img = @"AAABAAEAGBgAAAEAIACICQAAFgAAACgAAAAYAAAAMAAAAAEAIAAAAAAAYAkAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA/wEqIt0eKiLdHioi3R4qIt0eKiLdHioi3R4qIt0eMCjfIDAo3yAwKN8gMCjfIDAo3yAAAP8BAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAACsm318sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJN5dAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAMyLdDywm3ucsJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7mMyLdDwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAALSbfjiwl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/KyTejQAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAqJNsrLCXe+iwl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe+iok4SoAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAtJN+9LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ysl3rwAAAAAAAAAAAAAAAAAAAAAAAAAAC0k3lUsJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8tJN5VAAAAAAAAAAAAAAAALi7oCywl3uEsJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7hLi7oCwAAAAAAAAAALCXehCwl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v/DwfX/8vH9/zAp3/8zLd//9/f+/7y69P8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCTehQAAAAAqI9wkLCXe9ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/zAp3//19P3/+fn+/1lU5f9iXeb/+fn+//Dw/f8uJ97/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe9yki3SUsJd6zLCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/1xW5f/4+P7/sq/z/5CN7f+Zlu//rqzy//z8/v9UT+T/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3rQsJd60LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/5KO7v/Rz/j/dXHp/8fG9v/Qz/f/bWjo/9jX+f+Khuz/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3rIpIt0lLCXe9ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/8fG9v+in/D/QTvh//f3/v/5+P7/OzTg/6qn8f+/vfX/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe9yoj3CQAAAAALCTehSwl3v8sJd7/LCXe/ywl3v8sJd7/Myzf//f2/v90b+n/LCXe/97d+v/V1Pj/LCXe/3t36v/y8f3/MCne/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXehAAAAAAAAAAALi7oCywl3uEsJd7/LCXe/ywl3v8sJd7/Pjfh/4+L7f8+N+H/LCXe/21o6P9pZOf/LCXe/0E74f+Pi+3/OjPg/ywl3v8sJd7/LCXe/ywl3v8sJd7hLi7oCwAAAAAAAAAAAAAAAC0k3lUsJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8qJN5UAAAAAAAAAAAAAAAAAAAAAAAAAAArJd68LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ysl3rwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAqJNsrLCXe+iwl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe+iok2ysAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAKyTejSwl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LSbfjgAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAMyLdDywl3uYsJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJt7nMyLdDwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAACwk3l0sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8sJd7/LCXe/ywl3v8rJt5eAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA/wEwKN8gMCjfIDAo3yApId4fKiLdHioi3R4qIt0eKiLdHioi3R4qIt0eKiLdHioi3R4AAP8BAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA=";

        public override string TabName
        {
            get
            {
                // Text shown as the tab's title in the property grid.
                return "RALSAVEL - dodatkowe właściwości";
            }
        }

        public override Bitmap Bitmap
        {
            get
            {
                // Each read decodes the text again and returns a new Bitmap owned by the caller.
                var tmp = DeserializeFromBase64Text(img);
                var bmp = new Bitmap(tmp);
                return bmp;
            }
        }

        /// <summary>
        /// Odtwarza z Base64
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private Image DeserializeFromBase64Text(string text)
        {
            Image img = null;
            // Convert.FromBase64String throws FormatException when the text is not valid Base64.
            var jakobytab = Convert.FromBase64String(text);
            using (var memoryStream = new System.IO.MemoryStream(jakobytab))
            {
                memoryStream.Position = 0;
                // GDI+ needs a stream-loaded image to keep its stream open for its whole lifetime,
                // so the image is copied into an independent Bitmap before the stream is disposed.
                using (var streamImage = Bitmap.FromStream(memoryStream))
                {
                    img = new Bitmap(streamImage);
                }
            }

            return img;
        }

        /// <summary>
        /// The incoming attributes filter is ignored; filtering uses only RalsavelCategory
        /// instances found on the component's properties.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(object component, Attribute[] attributes)
        {
            // Reads every property of the component, with no filter, to find the marked ones.
            var pds = TypeDescriptor.GetProperties(component);
            List<RalsavelCategory> filteredCategories = new System.Collections.Generic.List<RalsavelCategory>();
            RalsavelCategory catAttr;
            foreach (PropertyDescriptor item in pds)
            {
                // Adds one entry per marked property, so several properties with the same category
                // name give repeated equal entries.
                foreach (var item2 in item.Attributes)
                {
                    catAttr = item2 as RalsavelCategory;
                    if (catAttr != null)
                    {
                        filteredCategories.Add(catAttr);
                    }
                }
            }
            // Attribute matching is by equality, so a property is included when its category name
            // equals that of any collected RalsavelCategory. With no marked properties the array
            // is empty and no filtering is applied.
            return TypeDescriptor.GetProperties(component, filteredCategories.ToArray());
        }
    }

    /// <summary>
    /// Przechowuje atrybut z informacja o kategorii Waproskiej
    /// </summary>
    [AttributeUsage(System.AttributeTargets.Property, Inherited = false)]
    public sealed class RalsavelCategory : CategoryAttribute
    {
        /// <summary>
        /// Category name used by the parameterless constructor.
        /// </summary>
        private const string defaultName = "RALSAVEL";
        /// <summary>
        /// The parameterless form uses the category "RALSAVEL", shared by all properties marked
        /// this way.
        /// </summary>
        public RalsavelCategory() : base(defaultName)
        {

        }
        /// <summary>
        /// Lets a property use a category name other than the default.
        /// </summary>
        public RalsavelCategory(string categoryName):base(categoryName)
        {

        }
    }
}
