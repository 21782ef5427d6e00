/*
 * Models a certificate chain as a singly linked list, where each element holds one Certificate and
 * at most one Child, and Children exposes that Child as an array of zero or one elements.
 */
namespace Prirodor.Libraries.Http
{
    public class CertificateChainElement
    {
        public Certificate Certificate { get; set; }

        public CertificateChainElement Child { get; set; }

        public CertificateChainElement[] Children
        {
            get
            {
                if (Child == null)
                    return new CertificateChainElement[0];
                return new CertificateChainElement[]
                {
                    Child
                };
            }
        }
    }
}
