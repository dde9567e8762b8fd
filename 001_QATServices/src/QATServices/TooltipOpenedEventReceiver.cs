namespace QATServices
{
    /// <summary>
    /// Receiver with no state; construction does nothing.
    /// </summary>
    class TooltipOpenedEventReceiver
    {
        public TooltipOpenedEventReceiver()
        {}
    }
}
