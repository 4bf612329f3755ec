/*
 * A single read-only SigningTimeLocal property, typed as a boxed ValueType.
 */
using System;

namespace GarsaRen;

public interface ISigner
{
	ValueType SigningTimeLocal { get; }
}
