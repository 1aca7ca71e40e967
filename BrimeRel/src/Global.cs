using System;
using System.Collections.Generic;
using IDComponent.Utility;

public static class Global
{
    public static string g_lLMD4BSD;// Last modified date and time for Backupset.
    /// <summary>
    /// HashSet and List are not thread-safe. Serialize concurrent access, for example through
    /// syncLock.
    /// </summary>
    public static HashSet<string> listbackup = new HashSet<string>();
    public static List<string> g_arrDefBackupsetItems = new List<string>();

    public static Object syncLock = new Object();
}
