/*
 * Marker attribute, allowed on any kind of code element, that carries no data.
 */
using System;
using System.Runtime.CompilerServices;

namespace Prirodor.Base.Model {

	[AttributeUsage(AttributeTargets.All)]
	public sealed class NotPublishedAttribute : Attribute {

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NotPublishedAttribute() {
		}

	}

}
