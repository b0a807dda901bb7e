/*
 * Stands in for the game's data server, which keeps each player's data and payments. It can't be
 * reached here, so what would be uploaded is only written to the log.
 */
using UnityEngine;

public static class DataServer
{
    public static void Upload(string kind, string data)
    {
        Debug.Log("DataServer: upload " + kind + " " + data);
    }
}
