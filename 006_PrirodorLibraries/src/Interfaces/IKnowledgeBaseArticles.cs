using Prirodor.Base.Support;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// The knowledge base articles offered by the vendor.
    /// </summary>
    public interface IKnowledgeBaseArticles
    {
        KBArticle[] GetArticles();
        void AutoUpdate();
        bool? Update(out string error);
    }
}
