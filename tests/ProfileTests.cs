/*
 * Unit tests check that ProfileAttribute can mark only methods, and that ClosedGenericTypes raises
 * its added event and hands out each recorded type once.
 */
using System;
using System.Reflection;
using Xunit;

namespace CodeProfiler
{
	public class ProfileTests
	{
		[Fact, Profile]
		public void ProfileMarksMethodsOnly()
		{
			Assert.True(MethodBase.GetCurrentMethod().IsDefined(typeof(ProfileAttribute)));
			Assert.Equal(AttributeTargets.Method, typeof(ProfileAttribute).GetCustomAttribute<AttributeUsageAttribute>().ValidOn);
		}

		[Fact]
		public void AddRaisesEventAndElementsReturnsEachOnce()
		{
			Type seen = null;
			Action<Type> handler = t => seen = t;
			// This type is added before subscribing, so the handler should see only the later
			// type.
			ClosedGenericTypes.AddClosedGeneric(typeof(Func<int>));
			ClosedGenericTypes.ClosedGenericAddedEvent += handler;
			ClosedGenericTypes.AddClosedGeneric(typeof(Action<int>));
			ClosedGenericTypes.ClosedGenericAddedEvent -= handler;
			Assert.Equal(typeof(Action<int>), seen);
			Assert.Equal(new[] { typeof(Func<int>), typeof(Action<int>) }, ClosedGenericTypes.Elements);
			// A second read is expected to be empty because the previous read already returned
			// both types.
			Assert.Empty(ClosedGenericTypes.Elements);
		}
	}
}
