namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Values are fixed numbers from 0 to 5. Keep them when adding entries.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// This version chooses the metadata and data with the longest playtime.
        /// Therefore, if you have reported playtime to the metadata object this
        /// is a good option. If no playtime is reported (i.e. set to 0), the result
        /// will be arbitrary.
        /// </summary>
        UseLongestPlaytime = 0,

        /// <summary>
        /// This version chooses the metadata and data that were given as
        /// the original options.
        /// </summary>
        UseOriginal = 1,

        /// <summary>
        /// This version chooses the unmerged metadata and data.
        /// </summary>
        UseUnmerged = 2,

        /// <summary>
        /// This version relies on the client to make the decision.
        /// </summary>
        UseManual = 3,

        /// <summary>
        /// This version chooses the metadata and data that was last known
        /// to be good.
        /// </summary>
        UseLastKnownGood = 4,

        /// <summary>
        /// This version chooses the metadata and data that was most recently
        /// saved.
        /// </summary>
        UseMostRecentlySaved = 5,
    }

    /// <summary>
    /// The resolver passed to ConflictCallback takes either the chosen metadata alone or the
    /// metadata with an update and new data.
    /// </summary>
    public interface IConflictResolver
    {
        void ChooseMetadata (ISavedGameMetadata chosenMetadata);
        void ResolveConflict (ISavedGameMetadata chosenMetadata, SavedGameMetadataUpdate metadataUpdate,
                             byte[] updatedData);
    }
}
