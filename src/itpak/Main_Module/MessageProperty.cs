/*
 * Holds one message string, with no change notification for bindings.
 */
using Reactive.Bindings;

namespace itpak.Main_Module
{
    public class MessageProperty 
    {
        public string Msg { get; set; }
    }
}
