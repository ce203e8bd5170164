/*
 * Declares the callback for a saved-game conflict, which receives a resolver plus both the
 * original and the unmerged metadata and data.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
    public delegate void ConflictCallback(IConflictResolver resolver,
                                          ISavedGameMetadata original,
                                          byte[] originalData,
                                          ISavedGameMetadata unmerged,
                                          byte[] unmergedData);
}
