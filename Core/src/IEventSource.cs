namespace Core
{
    /// <summary>
    /// What a window is opened for (a market, a symbol, an alert …). The signature names the
    /// selection, so that a saved work space can make it again with NewInstance.
    /// </summary>
    public interface IEventSource
    {
        string EventSignature();

        IEventSource NewInstance(string sig);
    }
}
