using System;

namespace Seldelor.Config
{
    /// <summary>
    /// Application global settings in the Seldelor web.config section.
    /// </summary>
    internal interface IConfigSectionHandler
    {
        /// <summary>
        /// Minification mode.
        /// </summary>
        ConfigMode Mode   { get; }

        /// <summary>
        /// Optimization settings of the css minifier.
        /// </summary>
        IMinificationConfig Css       { get; }

        /// <summary>
        /// Optimization settings of the JavaScript minifier.
        /// </summary>
        IMinificationConfig JavaScript { get; }
    }

    /// <summary>
    /// RemoteOnly is the first member and therefore the default value of the enum.
    /// </summary>
    internal enum ConfigMode
    {
        RemoteOnly,
        On,
        Off
    }

    /// <summary>
    /// Minification settings of a resource provider.
    /// </summary>
    internal interface IMinificationConfig
    {
        /// <summary>
        /// Assembly qualified typename of a <see cref="Minifiers.IMinifier"/> implementation.
        /// </summary>
        Type Minifier { get; }
    }
}
