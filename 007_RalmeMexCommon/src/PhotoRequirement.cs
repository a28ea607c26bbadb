namespace RalmeMex.Common {
    /// <summary>
    /// Starts at 1, so 0 means no requirement was set.
    /// </summary>
    public enum PhotoRequirement {
        None = 1, 
        Optional = 2, 
        Required = 3
    }
}
