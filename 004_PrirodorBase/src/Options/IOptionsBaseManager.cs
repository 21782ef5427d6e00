/*
 * Exposes the collection of OptionsBase settings and an initialization step.
 */
using System.Collections.Generic;

namespace Prirodor.Base.Options {
    public interface IOptionsBaseManager {
        IEnumerable<OptionsBase> Settings { get; }

        void Initialize();
    }
}
