namespace Seldelor
{
    /// <summary>
    /// Value associated with a name.
    /// </summary>
    internal interface INamedValue<TValue>
    {
        /// <summary>
        /// Name of the value.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The named value.
        /// </summary>
        TValue Value { get; }
    }
}
