/*
 * Holds the definition of one command-line argument. The raw specifier string and the priority are
 * fixed at construction; the required flag, parameter arity, parameter name, help text and handler
 * can be set later. Specifiers splits the raw string on a looked-up separator and prefixes each
 * piece in two ways. ParametersString turns the arity into a list of parameter names by way of
 * GetDisplayedParameterCount.
 */
using System;
using System.Linq;
using System.Text;

// ReSharper disable once CheckNamespace
namespace Common.Cmd
{
	public sealed class CmdArgumentDefinition
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CmdArgumentDefinition(string specifiers, int priority = 0)
		{
			this.argumentSpecifiers = specifiers;
			this.priority = priority;
		}

		public string[] Specifiers
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Built on the first read and cached. Because argumentSpecifiers is readonly, the
				// cached array cannot go stale, and later reads return the same instance.
				if (this.specifiers == null)
				{
					string[] parts = this.ArgumentSpecifiers.Split(
						new string[]
						{
							MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(
								2970)
						}, StringSplitOptions.RemoveEmptyEntries);
					// Gives twice as many entries as there are parts. For parts a and b, the order
					// is p1+a, p1+b, p2+a, p2+b, where p1 and p2 are the strings from lookups 1534
					// and 12702. Empty pieces were already dropped by the split, so they get no
					// prefixed form.
					this.specifiers = parts
						.Select(
							i => MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1534) + i)
						.Concat(parts.Select(
							i => MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(12702) + i)).ToArray();
				}

				return this.specifiers;
			}
		}

		public string ArgumentSpecifiers
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.argumentSpecifiers;
			}
		}

		public int Priority
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.priority;
			}
		}

		public bool Required
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.required;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.required = value;
			}
		}

		public CmdArgumentsCount ParametersCount
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.parametersCount;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.parametersCount = value;
			}
		}

		public string ParameterName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.parameterName;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.parameterName = value;
			}
		}

		public string HelpDescription
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.helpDescription;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.helpDescription = value;
			}
		}

		public CmdArgumentMethod ProcessMethod
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.processMethod;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.processMethod = value;
			}
		}

		public string ParametersString
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				int count = GetDisplayedParameterCount(this.ParametersCount);
				// Arity None skips the builder and yields an empty string.
				if (count == 0)
				{
					return string.Empty;
				}

				StringBuilder builder = new StringBuilder();
				for (int index = 0; index < count; index++)
				{
					// When ParameterName is null, the string from lookup 2136 is used. An empty
					// name is kept as it is.
					string name = this.ParameterName ??
							   MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE
								   .DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2136);
					// Names are numbered only when more than one is shown. With name "x", Multiple
					// or Any gives "x1", then the separator, then "x2", while One gives plain "x".
					if (count > 1)
					{
						name += index + 1;
					}

					builder.Append(name);
					// The separator from lookup 10936 goes only between names, never after the
					// last one.
					if (index + 1 < count)
					{
						builder.Append(
							MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(10936));
					}
				}

				return builder.ToString();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static int GetDisplayedParameterCount(CmdArgumentsCount argumentsCount)
		{
			switch (argumentsCount)
			{
				// Multiple and Any both show exactly two names, so the help string looks the same
				// for both arities.
				case CmdArgumentsCount.Multiple:
				case CmdArgumentsCount.Any:
					return 2;
				case CmdArgumentsCount.None:
					return 0;
				case CmdArgumentsCount.One:
					return 1;
				default:
					// Any other value, such as an integer cast to CmdArgumentsCount, throws. The
					// exception's parameter name comes from lookup 1122.
					throw new ArgumentOutOfRangeException(
						MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1122));
			}
		}

		/// <summary>
		/// Cache filled by Specifiers; it stays null until that property is first read.
		/// </summary>
		private string[] specifiers;

		private readonly string argumentSpecifiers;

		private readonly int priority;

		/// <summary>
		/// Defaults to false until the setter is called.
		/// </summary>
		private bool required;

		private CmdArgumentsCount parametersCount;

		private string parameterName;

		private string helpDescription;

		private CmdArgumentMethod processMethod;
	}
}
