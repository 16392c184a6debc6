namespace Seldelor.Resources
{
    /// <summary>
    /// Supported web resource types.
    /// </summary>
    public enum ResourceType
    {
        /// <summary>
        /// Unknown resource type.
        /// </summary>
        Unknown,

        /// <summary>
        /// Cascading Style Sheet
        /// </summary>
        Css,

        /// <summary>
        /// Scripting language interpreted by the web client.
        /// </summary>
        JavaScript,

        /// <summary>
        /// Image for photographical material.
        /// </summary>
        Jpeg,

        /// <summary>
        /// Image for computer generated material.
        /// </summary>
        Png,

        /// <summary>
        /// HTML embeddable animation graphics.
        /// </summary>
        Gif
    }
}
