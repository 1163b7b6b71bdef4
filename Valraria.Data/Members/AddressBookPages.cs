using System;

namespace Valraria.Data
{
	/// <summary>A column setup names a merge field that its record does not have.</summary>
	[Serializable] public class MxValidMergeFieldException : MxException { public MxValidMergeFieldException(string m) : base(m) { } }

	/// <summary>A search string that cannot be read.</summary>
	[Serializable] public class MxProcessSearchStringException : MxException { public MxProcessSearchStringException(string m) : base(m) { } }
}
