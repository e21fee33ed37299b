namespace TalvoLor {
    /// <summary>
    /// Spawn mode for SpawnFX method.
    /// </summary>
    public enum SpawnMode {
        /// <summary>
        /// SpawnMode chooses how SpawnFX places effects: Static or OnDirection.
        /// </summary>
        Static,
        OnDirection
    }
}
