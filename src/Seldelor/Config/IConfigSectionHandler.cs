using System;
using System.Collections.Generic;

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

        /// <summary>
        /// Settings of the compression module.
        /// </summary>
        ICompressionOptions Compression { get; }

        /// <summary>
        /// Settings of the Seldelor.Minification handlers.
        /// </summary>
        IMinificationOptions Minification { get; }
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

        /// <summary>
        /// Minification mode of the resource type.
        /// </summary>
        MinificationMode Mode { get; }

        /// <summary>
        /// Patterns of request paths that are served without minification.
        /// </summary>
        IEnumerable<string> ExclusionPatterns { get; }
    }
}
