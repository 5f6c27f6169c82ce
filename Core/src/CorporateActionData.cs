namespace Core
{
    /// <summary>One corporate action of a futures contract, kept by LoginManager per symbol.</summary>
    public class CorporateActionData
    {
    }
}
