/*
 * Builds the web proxy for outgoing requests from application options. The constructor registers a
 * handler per proxy setting, and each handler copies the current option value into a private
 * field. CreateProxy then reads only those cached fields. It returns the system default proxy, a
 * configured WebProxy, or null when no proxy applies.
 */
using System;
using System.Net;
using System.Security;
using System.Diagnostics.CodeAnalysis;
using Prirodor.Base.App;
using Prirodor.Base.Net;
using Prirodor.Base.Options;
using Common;

namespace Prirodor.Logic.Implementations.Base
{
	[SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    public class ProxyManager : IProxyManager
	{
		#region Fields

        private bool useDefaultProxy;
        private string host;
        private int port;
        private bool bypassProxyOnLocal;
        private string username;
        private SecureString password;
        private string domain;

        #endregion
		
		#region Constructors

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ProxyManager(IOptionsManager optionsManager)
		{
            if(optionsManager == null)
                throw new ArgumentNullException("optionsManager");

            // Each lambda captures optionsManager and re-reads the option by the key it receives,
            // so a later change to a setting overwrites only the matching field.
            optionsManager.RegisterSettingChanged(ApplicationOptions.UseDefaultProxySettingKey, key => { useDefaultProxy = optionsManager.GetBool(key); }, true);
            optionsManager.RegisterSettingChanged(ApplicationOptions.WebProxyHostSettingKey, key => { host = optionsManager.GetString(key); }, true);
            optionsManager.RegisterSettingChanged(ApplicationOptions.WebProxyPortSettingKey, key => { port = optionsManager.GetInt(key); }, true);
            optionsManager.RegisterSettingChanged(ApplicationOptions.WebProxyBypassOnLocalSettingKey, key => { bypassProxyOnLocal = optionsManager.GetBool(key); }, true);
            optionsManager.RegisterSettingChanged(ApplicationOptions.WebProxyCredentialsUsernameSettingKey, key => { username = optionsManager.GetString(key); }, true);
            // The stored option text is passed through PasswordsManager.Decrypt before being
            // wrapped as a SecureString, so the field never holds the plain option string
            // directly.
            optionsManager.RegisterSettingChanged(ApplicationOptions.WebProxyCredentialsPasswordSettingKey, key => { password = SecurityHelper.ToSecureString(PasswordsManager.Decrypt(optionsManager.GetString(key))); }, true);
            optionsManager.RegisterSettingChanged(ApplicationOptions.WebProxyCredentialsDomainSettingKey, key => { domain = optionsManager.GetString(key); }, true);
        }

		#endregion

		#region Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public IWebProxy CreateProxy()
		{
            // The default-proxy switch wins over every other setting, so host, port and
            // credentials are ignored while it is on.
            if (useDefaultProxy)
                return WebRequest.DefaultWebProxy;

		    // A null, empty or whitespace host means no custom proxy. With the default switch off
		    // this leads to the null return, for example when host is "" and port is 8080.
		    if (!string.IsNullOrWhiteSpace(host))
		    {
                WebProxy webProxy = new WebProxy(host, port) { BypassProxyOnLocal = bypassProxyOnLocal };

                // Credentials are attached only when a username is present, so a password or
                // domain without a username is dropped. When a username is present, password and
                // domain may still be null.
                if(!string.IsNullOrWhiteSpace(username))
                    webProxy.Credentials = new NetworkCredential(username, password, domain);

		        return webProxy;
            }

		    // Null tells the caller that no proxy is configured.
		    return null;
		}

		#endregion
    }
}
