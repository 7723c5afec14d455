/*
 * Shared enums for tree icons, tree node kinds and log event outcomes.
 */
using System;

namespace SpinFireSharePointPlugin
{
    #region "Enum area"
    public enum TreeImageId
    {
        ServerOnlineId = 0,
        ServerOfflineId = 1,
        SiteId = 2,
        RepositoryClosedId = 3,
        RepositoryOpenId = 4,
        FolderClosedId = 5,
        FolderOpenId = 6,
        FileId = 7,
        FileCheckoutId = 8,
        FileLockedId = 9,
        ParentId = 10
    }
    /// <summary>
    /// Values run 0 to 5 in declaration order. LoadNewItemContent handles only ServerId through
    /// FolderId.
    /// </summary>
    public enum TreeItemId
    {
        UndefinedId = 0,
        ServerId,
        SiteId,
        RepositoryId,
        FolderId,
        FileId
    }
    public enum communicateEventType
    {
        error=0, 
        success
    }
    #endregion
}
