/*
 * Adds nothing to IOSimple; only its own type sets it apart.
 */
using Core.Enitites;

namespace Restaurant
{
	public class IOSimpleRes : IOSimple
	{
	}
}
