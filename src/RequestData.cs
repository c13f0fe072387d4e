/*
 * Plain holder of one request's sender, IDs, requested item and selection flag.
 */
using UnityEngine;

public class RequestData
{
    public string SenderName;
    public string SenderID;
    public string AskingFor;
    public string RequestID;
    public bool IsSelected;
}
