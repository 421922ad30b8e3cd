/*
 * Option enums and small contracts used by the JSON serializer: settings for constructors, default
 * values, formatting, nulls, references and type names, XML declaration and element interfaces,
 * date serialization modes, and collection and property change notifications.
 */
using System;

namespace Newtonsoft.Json {
	public enum ConstructorHandling {
		Default = 0,
		AllowNonPublicDefaultConstructor = 1
	}

	[Flags]
	public enum DefaultValueHandling {
		Include = 0,
		Ignore = 1,
		Populate = 2,
		IgnoreAndPopulate = 3
	}

	public enum Formatting {
		None = 0,
		Indented = 1
	}

	public interface IJsonLineInfo {
		bool HasLineInfo();
		int LineNumber { get; }
		int LinePosition { get; }
	}

	public enum MemberSerialization {
		OptOut = 0,
		OptIn = 1
	}

	public enum MissingMemberHandling {
		Ignore = 0,
		Error = 1
	}

	public enum NullValueHandling {
		Include = 0,
		Ignore = 1
	}

	public enum ObjectCreationHandling {
		Auto = 0,
		Reuse = 1,
		Replace = 2
	}

	[Flags]
	public enum PreserveReferencesHandling {
		None = 0,
		Objects = 1,
		Arrays = 2,
		All = 3
	}

	public enum ReferenceLoopHandling {
		Error = 0,
		Ignore = 1,
		Serialize = 2
	}

	public enum Required {
		Default = 0,
		AllowNull = 1,
		Always = 2
	}

	[Flags]
	public enum TypeNameHandling {
		None = 0,
		Objects = 1,
		Arrays = 2,
		Auto = 4,
		All = 3
	}
}

namespace Newtonsoft.Json.Converters {
	internal interface IXmlDeclaration : IXmlNode {
		string Version { get; }
		string Encoding { get; set; }
		string Standalone { get; set; }
	}

	internal interface IXmlElement : IXmlNode {
		void SetAttributeNode(IXmlNode attribute);
		string GetPrefixOfNamespace(string namespaceURI);
	}

	public enum JsonDateTimeSerializationMode {
		Local = 0,
		Utc = 1,
		Unspecified = 2,
		RoundtripKind = 3
	}
}

namespace Newtonsoft.Json.ObservableSupport {
	public delegate void AddingNewEventHandler(object sender, AddingNewEventArgs e);

	public interface INotifyCollectionChanged {
		event NotifyCollectionChangedEventHandler CollectionChanged;
	}

	public interface INotifyPropertyChanging {
		event PropertyChangingEventHandler PropertyChanging;
	}

	public enum NotifyCollectionChangedAction {
		Add = 0,
		Remove = 1,
		Replace = 2,
		Move = 3,
		Reset = 4
	}

	public delegate void NotifyCollectionChangedEventHandler(object sender, NotifyCollectionChangedEventArgs e);
}
