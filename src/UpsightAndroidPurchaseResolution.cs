/// <summary>
/// Names purchase outcomes; Unset is 0, so a default-initialized value reads as Unset.
/// </summary>
public enum UpsightAndroidPurchaseResolution
{
    Unset,

    Bought,

    Cancelled,

    Invalid,

    Owned,

    Error,
}
