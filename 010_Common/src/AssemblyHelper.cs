namespace Common {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Класс, облегчающий работу со сборками.
    /// </summary>
    public static class AssemblyHelper {
        /// <summary>
        /// Инкапсулированный код для извлечения даты создания сборки.
        /// </summary>
        /// <param name="assembly">
        /// Библиотечный файл.
        /// </param>
        /// <returns>
        /// Дата создания сборки.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime GetAssemblyDate(this Assembly assembly) {
            // Throws IndexOutOfRangeException when the assembly has no AssemblyDateAttribute,
            // because the first array element is read without a length check.
            return ((AssemblyDateAttribute)assembly.GetCustomAttributes(typeof(AssemblyDateAttribute), false)[0]).Date;
        }

        /// <summary>
        /// Получение всех типов (классов) из библиотечного файла, которые реализуют определённый
        /// интерфейс или являются наследниками определённого класса.
        /// </summary>
        /// <typeparam name="T">
        /// Тип (интерфейс или класс).
        /// </typeparam>
        /// <param name="fileName">
        /// Имя библиотечного файла.
        /// </param>
        /// <returns>
        /// Все типы, которые реализуют данный интерфейс или являются наследниками данного класса.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Type[] LoadTypesFromFile<T>(string fileName) where T : class {
            if (string.IsNullOrEmpty(fileName)) {
                throw new ArgumentException("Параметр не задан.");
            }
            if (!File.Exists(fileName)) {
                throw new FileNotFoundException("Файл не найден.");
            }
            try {
                // Assembly.LoadFile loads the file into the current domain, and it stays loaded
                // there; repeated scans of the same path do not unload it.
                return LoadTypesFromAssembly<T>(Assembly.LoadFile(fileName));
            } catch (BadImageFormatException) {
                return CollectionsHelper.Empty<Type>();
            }
        }

        /// <summary>
        /// Получение всех типов (классов) из библиотечных файлов, которые находятся в определённом
        /// каталоге и реализуют определённый интерфейс или являются наследниками определённого
        /// класса.
        /// </summary>
        /// <typeparam name="T">
        /// Тип (интерфейс или класс).
        /// </typeparam>
        /// <param name="path">
        /// Путь к каталогу библиотечных файлов.
        /// </param>
        /// <returns>
        /// Все типы, которые реализуют данный интерфейс или являются наследниками данного класса.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Type[] LoadTypesFromDirectory<T>(string path) where T : class {
            if (string.IsNullOrEmpty(path)) {
                throw new ArgumentNullOrEmptyException("path");
            }
            if (!Directory.Exists(path)) {
                throw new DirectoryNotFoundException(path);
            }
            var directory = new DirectoryInfo(path);
            var files = new List<FileInfo>();
            // Only the top folder is searched, with no subfolders. DLL files come first and EXE
            // files after, so the result keeps that order.
            files.AddRange(directory.GetFiles("*.dll"));
            files.AddRange(directory.GetFiles("*.exe"));
            // Each file goes through LoadTypesFromFile, so one unreadable native file only drops
            // its own types. Other load errors still propagate.
            return files.SelectMany(f => LoadTypesFromFile<T>(f.FullName)).ToArray();
        }

        /// <summary>
        /// Создание экземпляров типов без параметров.
        /// </summary>
        /// <typeparam name="T">
        /// Тип (интрефейс или класс).
        /// </typeparam>
        /// <param name="types">
        /// Типы.
        /// </param>
        /// <returns>
        /// Созданные экземпляры.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T[] CreateInstancesFromTypes<T>(IEnumerable<Type> types) where T : class {
            if (types == null) {
                throw new ArgumentNullException("types");
            }
            // Types without a public parameterless constructor give null from CreateInstance and
            // are dropped here. A type that does not inherit T throws instead.
            return types.Select(CreateInstance<T>).Where(instance => instance != null).ToArray();
        }

        /// <summary>
        /// Получение всех типов в библиотеке, которые реализуют определённый интерфейс или
        /// являются наследниками определённого класса.
        /// </summary>
        /// <typeparam name="T">
        /// Реализуемый интерфейс или наследуемый класс.
        /// </typeparam>
        /// <param name="assembly">
        /// Библиотека.
        /// </param>
        /// <returns>
        /// Типы в библиотеке.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Type[] LoadTypesFromAssembly<T>(Assembly assembly) where T : class {
            if (assembly == null) {
                throw new ArgumentNullException("assembly");
            }
            var types = new Type[0];
            try {
                // GetTypes throws ReflectionTypeLoadException when some types cannot be loaded.
                // Any exception leaves the empty array, so a partly broken assembly contributes no
                // types at all.
                types = assembly.GetTypes();
            } catch {}
            // Only public, concrete classes are kept. A type equal to T itself passes only if T is
            // a non-abstract class that its own base chain does not reach, so T is normally
            // excluded.
            return types.Where(type => type.IsPublic && type.IsClass && !type.IsAbstract && IsInheritor<T>(type)).ToArray();
        }

        /// <summary>
        /// Проверка типа, является ли он наследником заданного типа.
        /// </summary>
        /// <typeparam name="T">
        /// Родительский тип. В случае родительского интерфейса указанный интерфейс не должен быть
        /// определён как наследуемый самим кодом.
        /// </typeparam>
        /// <param name="type">
        /// Проверяемый тип.
        /// </param>
        /// <returns>
        /// Одно из двух:
        /// один из интерфейсов или же родительских классов данного типа является заданным интерфейсом или классом;
        /// заданный интерфейс или класс и данный тип совпадают.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsInheritor<T>(Type type) {
            if (type == null) {
                throw new ArgumentNullException("type");
            }
            // Generic interfaces match only with exactly the same closed type. An open definition
            // such as IList<> never equals an implemented IList<int>.
            if (type.GetInterfaces().Contains(typeof(T))) {
                return true;
            }
            // The walk starts at the base type, so the type itself is not compared with T.
            for (var baseType = type.BaseType; baseType != null; baseType = baseType.BaseType) {
                if (baseType == typeof(T)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Проверка типа, является ли он наследником заданного типа.
        /// </summary>
        /// <param name="type">
        /// Проверяемый тип.
        /// </param>
        /// <param name="parent">
        /// Родительский тип. В случае родительского интерфейса указанный интерфейс не должен быть
        /// определён как наследуемый самим кодом.
        /// </param>
        /// <returns>
        /// Одно из двух:
        /// один из интерфейсов или же родительских классов данного типа является заданным интерфейсом или классом;
        /// заданный интерфейс или класс и данный тип совпадают.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsInheritor(Type type, Type parent) {
            if (type == null) {
                throw new ArgumentNullException("type");
            }
            // A null parent does not throw: Contains finds nothing and the base loop never equals
            // null, so the result is false.
            if (type.GetInterfaces().Contains(parent)) {
                return true;
            }
            for (var baseType = type.BaseType; baseType != null; baseType = baseType.BaseType) {
                if (baseType == parent) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Создание экземпляра тип без параметров.
        /// </summary>
        /// <typeparam name="T">
        /// Тип (интерфейс или класс).
        /// </typeparam>
        /// <param name="type">
        /// Тип.
        /// </param>
        /// <returns>
        /// Экземпляр типа.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T CreateInstance<T>(Type type) where T : class {
            if (type == null) {
                throw new ArgumentNullException("type");
            }
            if (!IsInheritor<T>(type)) {
                throw new ArgumentException(@"Тип не является наследником типа T.");
            }
            // Only the existence of a public parameterless constructor is checked. Exceptions
            // thrown by that constructor reach the caller, wrapped by Activator.
            if (type.GetConstructors().Any(constructor => constructor.IsPublic && constructor.GetParameters().Length == 0)) {
                return (T)Activator.CreateInstance(type);
            }
            return null;
        }

        /// <summary>
        /// Создание экземпляров типов без параметров.
        /// </summary>
        /// <typeparam name="T">
        /// Тип (интрефейс или класс).
        /// </typeparam>
        /// <param name="types">
        /// Типы.
        /// </param>
        /// <returns>
        /// Созданные экземпляры.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T[] CreateInstances<T>(IEnumerable<Type> types) where T : class {
            // Unlike CreateInstancesFromTypes, null types are not checked first and null instances
            // are kept, so the array lines up index for index with the input.
            return types.Select(CreateInstance<T>).ToArray();
        }

        /// <summary>
        /// Получение методов расширения для заданного типа.
        /// </summary>
        /// <param name="assembly">
        /// Сборка.
        /// </param>
        /// <param name="extendedType">
        /// Расширяемый тип.
        /// </param>
        /// <returns>
        /// Методы расширения.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<MethodInfo> GetExtensionMethods(Assembly assembly, Type extendedType) {
            // Extension methods live in sealed, non-generic, non-nested classes, which is why the
            // filter uses those three conditions. Only an exact match on the first parameter type
            // counts, so base types and interfaces of extendedType are not matched.
            return
                assembly.GetTypes()
                    .Where(t => t.IsSealed && !t.IsGenericType && !t.IsNested)
                    .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic), (t, m) => new { type = t, method = m })
                    .Where(a => a.method.IsDefined(typeof(ExtensionAttribute), false))
                    .Where(a => a.method.GetParameters()[0].ParameterType == extendedType)
                    .Select(a => a.method);
        }
    }
}
