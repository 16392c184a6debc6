/*
 * Configuration element with optional css and javascript child elements, each read as a
 * MinificationOptionsConfigElement.
 */
using System.Configuration;

namespace Seldelor.Config
{
	internal class MinificationConfigElement : ConfigurationElement, IMinificationOptions
	{
		[ConfigurationProperty("css", IsRequired = false)]
		public MinificationOptionsConfigElement Css
		{
			get { return (MinificationOptionsConfigElement) this["css"]; }
		}

		[ConfigurationProperty("javascript", IsRequired = false)]
		public MinificationOptionsConfigElement JavaScript
		{
			get { return (MinificationOptionsConfigElement) this["javascript"]; }
		}

		/// <summary>
		/// The explicit interface members hand back the same objects the public properties return,
		/// typed as IMinificationConfig.
		/// </summary>
		IMinificationConfig IMinificationOptions.Css
		{
			get { return Css; }
		}

		IMinificationConfig IMinificationOptions.JavaScript
		{
			get { return JavaScript; }
		}
	}
}
