namespace EVTELIX.Util
{
    /// <summary>
    /// Indicates how the <see cref="Reader"/> should handle empty lines.
    /// </summary>
    public enum EmptyLineBehavior
    {
        /// <summary>
        /// An <see cref="EmptyLine"/> is turned into a record 
        /// with no columns, a Count of zero and an indexer 
        /// that will throw an exception (as any index 
        /// would be out of range).
        /// </summary>
        NoColumns,
        /// <summary>
        /// An <see cref="EmptyLine"/> is turned into a record with 
        /// a single empty column, a Count of 1 and the indexer will 
        /// return an empty string for the 0 index (and 
        /// any otherwise out of bound index).
        /// </summary>
        EmptyColumn,
        /// <summary>
        /// An <see cref="EmptyLine"/> is ignored and the parser 
        /// will proceed to the next line in the input.
        /// </summary>
        Ignore,
        /// <summary>
        /// An <see cref="EmptyLine"/> is interpreted as the end of 
        /// the input data, so any remaining records are ignored and 
        /// the parser will just return false on <c>Read</c> method calls.
        /// </summary>
        EndOfFile,
    }
}
