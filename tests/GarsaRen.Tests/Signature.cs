using System;

namespace GarsaRen.Tests;

/// <summary>
/// One signature field of a test PDF. A document timestamp keeps its reserved /Contents.
/// </summary>
public record Signature(string SubFilter = "ETSI.CAdES.detached", DateTime? SigningTime = null, DateTimeOffset? TimeStamp = null, string M = "D:20240102030405Z", bool DocumentTimeStamp = false);
