/*
 * Declares a callback that reports progress for an id and takes a bool completion callback.
 */
using System;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
