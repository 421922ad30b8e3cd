/*
 * Shared enums and delegates for the zip and zlib code. They cover comparison and logical
 * operators with file time kinds, zip entry actions, sources, timestamps, encryption and error
 * handling, and compression modes, strategies, flush kinds and stream formats.
 */
using System.ComponentModel;
using System.IO;

namespace Ionic {
	internal enum ComparisonOperator {
		/// <summary>
		/// Each member's Description attribute holds its operator symbol, readable through
		/// reflection, so the symbol travels with the member.
		/// </summary>
		[Description(">")]
		GreaterThan = 0,
		[Description(">=")]
		GreaterThanOrEqualTo = 1,
		[Description("<")]
		LesserThan = 2,
		[Description("<=")]
		LesserThanOrEqualTo = 3,
		[Description("=")]
		EqualTo = 4,
		[Description("!=")]
		NotEqualTo = 5
	}

	internal enum LogicalConjunction {
		NONE = 0,
		AND = 1,
		OR = 2,
		XOR = 3
	}

	internal enum WhichTime {
		atime = 0,
		mtime = 1,
		ctime = 2
	}
}

namespace Ionic.Zip {
	internal enum AddOrUpdateAction {
		AddOnly = 0,
		AddOrUpdate = 1
	}

	public delegate void CloseDelegate(string entryName, Stream stream);

	public enum CompressionMethod {
		/// <summary>
		/// Deflate is 8 because these values follow the ZIP format's compression method codes,
		/// where 0 means stored data and 8 means deflate.
		/// </summary>
		None = 0,
		Deflate = 8
	}

	internal enum CryptoMode {
		Encrypt = 0,
		Decrypt = 1
	}

	public enum EncryptionAlgorithm {
		None = 0,
		PkzipWeak = 1,
		Unsupported = 4
	}

	public enum ExtractExistingFileAction {
		Throw = 0,
		OverwriteSilently = 1,
		DoNotOverwrite = 2,
		InvokeExtractProgressEvent = 3
	}

	public delegate Stream OpenDelegate(string entryName);

	public enum SelfExtractorFlavor {
		ConsoleApplication = 0,
		WinFormsApplication = 1
	}

	public delegate Ionic.Zlib.CompressionLevel SetCompressionCallback(string localFileName, string fileNameInArchive);

	public delegate void WriteDelegate(string entryName, Stream stream);

	public enum Zip64Option {
		/// <summary>
		/// Default and Never share the value 0, so they are the same option and comparing against
		/// either gives the same result. ToString may report either name.
		/// </summary>
		Default = 0,
		Never = 0,
		AsNecessary = 1,
		Always = 2
	}

	public enum ZipEntrySource {
		None = 0,
		FileSystem = 1,
		Stream = 2,
		ZipFile = 3,
		WriteDelegate = 4,
		JitStream = 5,
		ZipOutputStream = 6
	}

	[System.Flags]
	public enum ZipEntryTimestamp {
		None = 0,
		DOS = 1,
		Windows = 2,
		Unix = 4,
		InfoZip1 = 8
	}

	public enum ZipErrorAction {
		Throw = 0,
		Skip = 1,
		Retry = 2,
		InvokeErrorEvent = 3
	}

	public enum ZipOption {
		/// <summary>
		/// As in Zip64Option, Default and Never are both 0 and therefore the same option.
		/// </summary>
		Default = 0,
		Never = 0,
		AsNecessary = 1,
		Always = 2
	}
}

namespace Ionic.Zlib {
	internal enum BlockState {
		NeedMore = 0,
		BlockDone = 1,
		FinishStarted = 2,
		FinishDone = 3
	}

	public enum CompressionMode {
		Compress = 0,
		Decompress = 1
	}

	public enum CompressionStrategy {
		Default = 0,
		Filtered = 1,
		HuffmanOnly = 2
	}

	internal enum DeflateFlavor {
		Store = 0,
		Fast = 1,
		Slow = 2
	}

	public enum FlushType {
		None = 0,
		Partial = 1,
		Sync = 2,
		Full = 3,
		Finish = 4
	}

	internal enum ZlibStreamFlavor {
		ZLIB = 1950,
		DEFLATE = 1951,
		GZIP = 1952
	}
}
