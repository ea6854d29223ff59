using System;
using System.Drawing;
using System.Resources;

namespace PELSANIA.RALSAVEL.Common.Base.Attributes
{
    /// <summary>
    /// Atrybut zasobu typu <see cref="T:System.Drawing.Image" /> z zestawu typu <see cref="T:System.Reflection.Assembly" />,
    /// na podstawie wskazanego typu. Zasoby dodatkowego zestawu zawiera zawiera klasa <see cref="T:System.Resources.ResourceManager" />,
    /// na podstawie wskazanego w parametrach identyfikatora zasobu.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = false)]
    public class ImageNameExAttribute : Attribute
    {
        /// <summary>
        /// Loaded once, when the attribute is constructed, so a missing resource fails as soon as
        /// the attribute is read by reflection.
        /// </summary>
        public Image ImageContent { get; private set; }

        /// <summary>
        /// Nazwa zasobu z zestawu <see cref="T:System.Reflection.Assembly" />.
        /// </summary>
        public string ImageName { get; private set; }

        public ImageNameExAttribute(Type resourceType, string imageName)
        {
            if (resourceType == null)
                throw new ArgumentException("Argument 'resourceType' nie może być null.");

            var assembly = resourceType.Assembly;
            // The resource base name is the full name of resourceType, taken from its own
            // assembly.
            var resource = new ResourceManager(resourceType.FullName, assembly);
            ImageContent = resource.GetObject(imageName) as Image;
            ImageName = imageName;

            // A missing or non-image resource throws here instead of leaving ImageContent null.
            if (ImageContent == null)
                throw new NullReferenceException("Brak obrazu o nazwie  '" + imageName + "'");
        }
    }
}
