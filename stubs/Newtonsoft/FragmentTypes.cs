// Stand-in for the parts of the engine port of Json.NET that the fragment src/Newtonsoft/Json/NewtonsoftTypes.cs
// names and does not hold.
using System;

namespace Newtonsoft.Json.Converters
{
    internal interface IXmlNode { }
}

namespace Newtonsoft.Json.ObservableSupport
{
    public class AddingNewEventArgs : EventArgs { }
    public class NotifyCollectionChangedEventArgs : EventArgs { }
    public class PropertyChangingEventArgs : EventArgs { }
    public delegate void PropertyChangingEventHandler(object sender, PropertyChangingEventArgs e);
}
