using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Prirodor.Base;
using Prirodor.Base.Options;
using Common;

namespace Prirodor.Logic.Implementations.Base
{
    public sealed class OptionsBaseManager : IOptionsBaseManager
    {
        private readonly IOptionsManager _optionsManager;

        private readonly List<Type> _settings;

        public OptionsBaseManager(IOptionsManager optionsManager)
        {
            _settings = new List<Type>();
            _optionsManager = optionsManager ?? throw new ArgumentNullException("optionsManager");
        }

        public IEnumerable<OptionsBase> Settings
        {
            get { return _settings.Select(CreateInstance); }
        }

        public void Initialize()
        {
            var types = AssemblyHelper.LoadTypesFromDirectory<OptionsBase>(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));

            foreach (var type in types)
            {
                _settings.Add(type);
            }

            var keys = AssemblyHelper.LoadTypesFromDirectory<IOptionsKeys>(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));

            foreach (var type in keys)
            {
                AddKeys(type);
            }
        }

        private void AddKeys(Type type)
        {
            var fields = type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);

            foreach (var field in fields)
            {
                if (field.FieldType == typeof (OptionKey))
                {
                    var optionKey = field.GetValue(null) as OptionKey;
                    if (optionKey == null)
                    {
                        throw new InitializationException("Nevalidna settings klasa - svako polje tog statistickog konstruktora mora biti eksplicitni ili implicitni OptionKey a nema");
                    }

                    _optionsManager.AddSettingKey(optionKey);
                }
            }
        }

        private static OptionsBase CreateInstance(Type type)
        {
            return (OptionsBase)Activator.CreateInstance(type);
        }
    }
}
