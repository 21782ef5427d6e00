using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using LicenseCore;
using System.ComponentModel;
using System.IO;

namespace LicenseProtection
{
	internal partial class ProtectionLicenseProvider : LicenseProvider
	{
		internal static LicenseEngine.LicenseSettings Settings;

		private System.Threading.Timer backgroundTimer;
		private System.Threading.Timer activationTimer;
		private Type serverType;
		private LicenseEngine.LicenseSettings instanceSettings;
		private static int limitValue1;
		private static int limitValue2;
		private static int limitValue3;
		private static int limitValue4;
		private static string licenseString1;
		private static string licenseString2;
		private static string licenseString3;
		private static string licenseString4;
		private static string licenseString5;
		private static string licenseString6;
		private static string licenseString7;
		private static string licenseString8;
		private static int licenseNumber1;
		private static int licenseNumber2;
		private static string licenseString9;
		private static bool stateFlag1;
		private static bool stateFlag2;
		private static bool stateFlag3;
		private static ExpirationHandler expirationHandler;
		private static DateTime lastCheckTime;
		private static DateTime lastActivationDay;
		private static byte[] licenseData;
		[DllImport("kernel32.dll", EntryPoint = "TerminateProcess", CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern bool TerminateProcess(IntPtr processHandle, int exitCode);


		[DllImport("kernel32.dll", EntryPoint = "GetCurrentProcess", CharSet = CharSet.Ansi, SetLastError = true)]
		internal static extern IntPtr GetCurrentProcess();


		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool CopyRegistry(RegistryKey source, string destinationPath)
		{
			RegistryKey destination = Registry.CurrentUser.CreateSubKey(destinationPath);
			RecursiveCopyRegistry(source, destination);
			destination.Close();
			return true;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RecursiveCopyRegistry(RegistryKey source, RegistryKey destination)
		{
			foreach (String valueName in source.GetValueNames())
			{
				object objValue = source.GetValue(valueName);
				destination.SetValue(valueName, objValue);
			}
			foreach (String sourceSubKeyName in source.GetSubKeyNames())
			{
				// Subkeys opened here are never closed; the copy relies on the handles being
				// released later.
				RegistryKey sourceSubKey = source.OpenSubKey(sourceSubKeyName, false);
				RegistryKey destSubKey = destination.CreateSubKey(sourceSubKeyName);
				RecursiveCopyRegistry(sourceSubKey, destSubKey);
			}
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WriteRegistry(RegistryKey source, string destinationPath)
		{
			string data = "";
			foreach (String valueName in source.GetValueNames())
			{
				// Every value is flattened with ToString, so binary and multi-string values lose
				// their type when restored.
				string value = source.GetValue(valueName).ToString();
				// The separator goes only between entries, so an empty key yields an empty string.
				if (data.Length > 0) data += MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3256);
				data += valueName + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3256) + value;
			}

			LicenseEngine o = new LicenseEngine();
			o.SaveEncrypted(data, destinationPath);
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReadRegistry(string data, string destinationPath)
		{
			LicenseEngine o = new LicenseEngine();
			string data2 = o.Decrypt(data);
			
			string[] items = data2.Split('|');
			RegistryKey reg = Registry.CurrentUser.CreateSubKey(destinationPath);
			// Items are taken as name/value pairs; an odd trailing item is dropped, and a value
			// containing the separator shifts every later pair.
			for (int i = 0; i < items.Length/2; i++)
			{
				reg.SetValue(items[i * 2], items[i * 2 + 1]);
			}
			reg.Close();
		}



		[MethodImpl(MethodImplOptions.NoInlining)]
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return CheckLicense(new byte[0]);
		}


		/// <summary>
		/// Checks the licence through the licence engine: GetLicense passes an empty marker, the
		/// daily activation check a one-byte marker. The licence is the one the engine grants;
		/// without it the result is null, so LicenseManager.Validate refuses, and the expiration
		/// work runs once on a timer thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private License CheckLicense(byte[] marker)
		{
			licenseData = marker;
			lastCheckTime = DateTime.Now;
			if (Settings == null)
			{
				Settings = new LicenseEngine.LicenseSettings();
			}
			instanceSettings = Settings;

			License license = Status.Licensed
				? new LicenseEngineProvider().GetLicense(LicenseManager.CurrentContext, typeof(ProtectionLicenseProvider), this, false)
				: null;
			if (license == null && backgroundTimer == null)
			{
				backgroundTimer = new System.Threading.Timer(BackgroundThread, null, 0, Timeout.Infinite);
			}
			return license;
		}



		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BackgroundThread(object state)
		{
			try
			{
				// The timer is disposed on its first callback so the expiration work runs once; a
				// failure to dispose is ignored.
				backgroundTimer.Dispose();
			}
			catch { }
			// The handler is created only when exiting is configured and only once across all
			// instances.
			if (Settings.ExitOnExpiration && expirationHandler == null)
			{
				expirationHandler = new ExpirationHandler();
			}
			try
			{
				if (Settings.UseServerType)
				{
					ConstructorInfo constructor = serverType.GetConstructor(new Type[0]);
					object serverInstance = constructor.Invoke(new object[0]);
					serverType
						.InvokeMember(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13868),
						(BindingFlags.DeclaredOnly |
						BindingFlags.Public |
						BindingFlags.NonPublic |
						BindingFlags.Instance |
						BindingFlags.SetProperty), null,
						serverInstance,
						new object[1]
						{
							Settings.ServerSetting1
						});
					serverType
						.InvokeMember(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13906),
						(BindingFlags.DeclaredOnly |
						BindingFlags.Public |
						BindingFlags.NonPublic |
						BindingFlags.Instance |
						BindingFlags.SetProperty), null,
						serverInstance,
						new object[1]
						{
							Settings.ServerSetting2
						});
					serverType
						.InvokeMember(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13956),
						(BindingFlags.DeclaredOnly |
						BindingFlags.Public |
						BindingFlags.NonPublic |
						BindingFlags.Instance |
						BindingFlags.SetProperty), null,
						serverInstance,
						new object[1]
						{
							Settings.ServerSetting3
						});
					string script = Settings.ScriptTemplate;
					// Two different placeholders both take limitValue1.
					script = script.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14002), limitValue1.ToString());
					script = script.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14160), limitValue1.ToString());
					script = script.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14200), limitValue2.ToString());
					script = script.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14224), limitValue3.ToString());
					script = script.Replace(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14258), limitValue4.ToString());
					serverType
						.InvokeMember(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14290),
						(BindingFlags.DeclaredOnly |
						BindingFlags.Public |
						BindingFlags.NonPublic |
						BindingFlags.Instance |
						BindingFlags.SetProperty), null,
						serverInstance,
						new object[1]
						{
							script
						});
					try
					{
						// The member is invoked after all properties and the script are set; its
						// failure is swallowed so the run and exit steps still happen.
						serverType.InvokeMember(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14322), BindingFlags.InvokeMethod, null, serverInstance, new object[0]);
					}
					catch { }

				}
			}
			catch { }

			// Runs even when setting up the helper failed, because that block swallows all errors.
			if (Settings.RunOnExpiration.Length > 0)
			{
				string file = Settings.RunOnExpiration.Trim();
				string args = "";
				try
				{
					int argsIndex = file.ToUpper().IndexOf(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14346));
					// A match at position 0 is ignored as well as no match, so the whole trimmed
					// string is then used as the file name.
					if (argsIndex > 0)
					{
						// The split point is five characters past the match, so those five
						// characters stay with the file part and only the text after them becomes
						// the arguments.
						args = file.Substring(argsIndex + 5).Trim();
						file = file.Substring(0, argsIndex + 5).Trim();
					}
				}
				catch { }
				try
				{
					// Prefers the path resolved against the current directory; otherwise tries the
					// same file name beside the executable. If neither exists, the text is passed
					// to Process.Start unchanged.
					if (File.Exists(Path.GetFullPath(file)))
					{
						file = Path.GetFullPath(file);
					}
					else if (File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13066) + Path.GetFileName(file)))
					{
						file = Path.GetDirectoryName(Application.ExecutablePath) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13066) + Path.GetFileName(file);
					}
				}
				catch { }
				try
				{
					if (args.Length == 0) Process.Start(file);
					else Process.Start(file, args);
				}
				catch { }
			}

			if (Settings.ExitOnExpiration)
			{
				// Ends the process through the native call rather than a managed shutdown, so no
				// finally blocks, form closing handlers or pending writes run; exit code is 1.
				TerminateProcess(GetCurrentProcess(), 1);
			}
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ActivationThread(object state)
		{
			// Limits the check to once per calendar day by local date; a repeated callback on the
			// same day returns at once.
			if (lastActivationDay == new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day))
			{
				return;
			}
			lastActivationDay = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
			// A fresh provider checks the licence with a one-byte marker, unlike GetLicense, which
			// passes an empty array.
			ProtectionLicenseProvider rh = new ProtectionLicenseProvider();
			rh.CheckLicense(new byte[] { 1 });
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool VerifyHash(string value, string hash)
		{
			if (LicenseEngine.ComputeHash(value, Settings.HashKey.Read()).ToString() == hash.ToString()) return true;
			return false;
		}
	}
}
