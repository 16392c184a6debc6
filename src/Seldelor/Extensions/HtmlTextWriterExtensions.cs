using System;
using System.Collections.Generic;
using System.Web.UI;
using Seldelor.Localization;
using Seldelor.Resources;
using Seldelor.Resources.Definitions;
using Seldelor.WebAbstraction;

namespace Seldelor.Extensions
{
    /// <summary>
    /// Contains HTML extension convenience methods (render html tags).
    /// </summary>
    internal static partial class HtmlTextWriterExtensions
    {
        /// <summary>
        /// Renders a CSS style sheet link tag.
        /// </summary>
        /// <param name="writer">writer to render the link tag</param>
        /// <param name="url">url to the composite css</param>
        public static void RenderCssStyleSheetLink(this HtmlTextWriter writer, IResourceUrl url)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text/css");
            writer.AddAttribute(HtmlTextWriterAttribute.Rel, "stylesheet");
            writer.AddAttribute(HtmlTextWriterAttribute.Href, url.VirtualPath);
            writer.RenderBeginTag(HtmlTextWriterTag.Link);
            writer.RenderEndTag();
        }

        /// <summary>
        /// Renders a JavaScript script tag.
        /// </summary>
        /// <param name="writer">writer to render the script tag</param>
        /// <param name="url">url to the script</param>
        public static void RenderJavaScriptSourceScript(this HtmlTextWriter writer, IResourceUrl url)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text/javascript");
            writer.AddAttribute(HtmlTextWriterAttribute.Src, url.VirtualPath);
            writer.RenderBeginTag(HtmlTextWriterTag.Script);
            writer.RenderEndTag();
        }

        /// <summary>
        /// Renders the css sprite by using an img tag of predefined existing height/width. The img has a
        /// classname (seldelor-{type}-{reference-name} {image-name}) used for targetting the sprite using css.
        /// </summary>
        /// <param name="writer">writer to render the img tag</param>
        /// <param name="spriteDefinition">sprite definition containing the css definition and css image</param>
        /// <param name="imageName">name of the image to render (may contain many within the definition)</param>
        /// <param name="altText">alternate tooltip text for the img tag</param>
        /// <param name="id">optional id of the img tag</param>
        public static void RenderCssSprite(this HtmlTextWriter writer, IResourceDefinition spriteDefinition, string imageName, string altText, string id)
        {
            var groupName = spriteDefinition.ResourceType.ToString().ToLowerInvariant();

            // GetResource runs before the null check, so an unknown imageName fails inside
            // that call, not at the check below.
            var sprite = spriteDefinition.GetResource(imageName);
            var spriteResource = sprite.Resource as ImageResource;
            var referenceName = spriteDefinition.ReferenceName;

            if (spriteResource == null)
            {
                throw new SeldelorException(string.Format(ExceptionMessages.ImageResourceExpected, imageName, referenceName));
            }

            if (!string.IsNullOrEmpty(id))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Id, id);
            }

            if (!string.IsNullOrEmpty(altText))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, altText);
                writer.AddAttribute(HtmlTextWriterAttribute.Title, altText);
            }
            
            // Classes take the form "seldelor-{type}-{reference} {image}", for example
            // "seldelor-png-icons save", to match the sprite CSS selectors.
            writer.AddAttribute(HtmlTextWriterAttribute.Class, string.Format("seldelor-{0}-{1} {2}", groupName, referenceName, imageName));
            // Every sprite img gets the same src; the CSS picked out by its classes is what shows
            // the right image.
            writer.AddAttribute(HtmlTextWriterAttribute.Src, WebHost.ApplicationVirtualPath + "/seldelor.sprite.xcr");
            // Width and height come from the source image, so the img shows exactly one image's
            // area of the sprite.
            writer.AddAttribute(HtmlTextWriterAttribute.Width, spriteResource.Size.Width.ToString());
            writer.AddAttribute(HtmlTextWriterAttribute.Height, spriteResource.Size.Height.ToString());

            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
        }
        
        /// <summary>
        /// Renders a list of composite css url or composite js urls.
        /// </summary>
        /// <param name="writer">writer to render the link tags</param>
        /// <param name="definitions">list of definitions to render</param>
        public static void RenderCompositeDefinitions(this HtmlTextWriter writer, IEnumerable<IResourceDefinition> definitions)
        {
            foreach (var definition in definitions)
            {
                writer.RenderCompositeDefinition(definition);
            }
        }

        /// <summary>
        /// Renders a composite css url id.
        /// </summary>
        /// <param name="writer">writer to render the link tag</param>
        /// <param name="definition">definition to render</param>
        public static void RenderCompositeDefinition(this HtmlTextWriter writer, IResourceDefinition definition)
        {
            definition.EmitResource(writer);
        }

        /// <summary>
        /// Renders a list of css urls or js urls.
        /// </summary>
        /// <param name="writer">writer to render the link tags</param>
        /// <param name="definitions">list of definitions to render</param>
        public static void RenderDebuggableDefinitions(this HtmlTextWriter writer, IEnumerable<IResourceDefinition> definitions)
        {
            foreach (var definition in definitions)
            {
                writer.RenderDebuggableDefinition(definition);
            }
        }

        /// <summary>
        /// Renders a css url or js url.
        /// </summary>
        /// <param name="writer">writer to render the link tag</param>
        /// <param name="definition">definition to render</param>
        public static void RenderDebuggableDefinition(this HtmlTextWriter writer, IResourceDefinition definition)
        {
            // In debug rendering only CSS and JavaScript are emitted as separate files; other
            // types such as sprites still need their combined form.
            if (definition.ResourceType == ResourceType.Css || definition.ResourceType == ResourceType.JavaScript)
            {
                var rendererMethod = GetResourceTypeRenderer(definition.ResourceType, writer);
                foreach (var item in definition.Resources)
                {
                    rendererMethod(item.ResourceUrl);
                }
            }
            else
            {
                 writer.RenderCompositeDefinition(definition);
            }
        }

        /// <summary>
        /// Picks the tag renderer of a resource type: a link for Css, a script for JavaScript.
        /// </summary>
        private static Action<IResourceUrl> GetResourceTypeRenderer(ResourceType resourceType, HtmlTextWriter writer)
        {
            switch (resourceType)
            {
                case ResourceType.Css:
                    return writer.RenderCssStyleSheetLink;
                case ResourceType.JavaScript:
                    return writer.RenderJavaScriptSourceScript;
            }

            throw new SeldelorException(string.Format(ExceptionMessages.InvalidResourceTypeSpecified, resourceType));
        }
    }
}
