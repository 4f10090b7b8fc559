/*
 * Marks methods for profiling and gathers closed generic types in a shared, lock-guarded list.
 * Adding a type raises an event, and reading Elements returns the collected types and empties the
 * list.
 */
using System;
using System.Collections.Generic;

namespace CodeProfiler
{
	[AttributeUsage(AttributeTargets.Method)]
	public class ProfileAttribute : Attribute
	{
	}
	
	public class ClosedGenericTypes
	{
		static object lockObject = new object();
		static List<Type> closedGenericTypes = new List<Type>();

		public static void AddClosedGeneric(Type t)
		{
			if(closedGenericTypes != null)
			{
				lock(lockObject)
				{
					closedGenericTypes.Add(t);
				}
				ClosedGenericAddedEvent?.Invoke(t);
			}
		}

		public static event Action<Type> ClosedGenericAddedEvent;

		public static Type[] Elements
		{
			get
			{
				lock(lockObject)
				{
					Type[] ret = closedGenericTypes.ToArray();
					// Clearing inside the same lock drains the list, so each added type comes back
					// from at most one read.
					closedGenericTypes.Clear();
					return ret;
				}
			}
		}
	}
}
