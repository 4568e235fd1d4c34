/// <summary>
/// Defines three comparison modes with fixed numeric values 0, 1 and 2.
/// </summary>
public enum ContextComparisonMethod
{
    Equals = 0,
    StartsWith = 1,
    EndsWith = 2,
}
