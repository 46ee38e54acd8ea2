/*
 * Declares delegate types for MiscServer. Inside this namespace, Action and Func resolve to these
 * rather than to System's. Func puts its return type T first, the reverse of System.Func, which
 * returns its last type argument.
 */
using System;
namespace MiscServer
{
	/// <summary>
	/// VaryAction and VaryFunc take any number of untyped arguments as a params object array.
	/// </summary>
	public delegate void VaryAction(params object[] parameters);
	public delegate T VaryFunc<T>(params object[] parameters);
	public delegate void Action();
	public delegate void Action<P1>(P1 p1);
	public delegate void Action<P1, P2>(P1 p1, P2 p2);
	public delegate void Action<P1, P2, P3>(P1 p1, P2 p2, P3 p3);
	public delegate T Func<T>();
	public delegate T Func<T, P1>(P1 p1);
	public delegate T Func<T, P1, P2>(P1 p1, P2 p2);
	public delegate T Func<T, P1, P2, P3>(P1 p1, P2 p2, P3 p3);
	public delegate T Func<T, P1, P2, P3, P4>(P1 p1, P2 p2, P3 p3, P4 p4);
	public delegate T Func<T, P1, P2, P3, P4, P5>(P1 p1, P2 p2, P3 p3, P4 p4, P5 p5);
	public delegate T Func<T, P1, P2, P3, P4, P5, P6>(P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6);
	public delegate T Func<T, P1, P2, P3, P4, P5, P6, P7>(P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6, P7 p7);
}
