/*
 * Abstract base that makes each subclass report a one-byte kind code.
 */
using System.Security.Cryptography;
using MRG;

abstract class ValueBase
{
	public abstract byte GetKindCode();
}
