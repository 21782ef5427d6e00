namespace Common {
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Хелпер для битовых операций.
    /// </summary>
    public static class BitwiseOperations {
        /// <summary>
        /// Добавление или удаление значения выбранной переменной.
        /// </summary>
        /// <typeparam name="T">
        /// Тип элемента.
        /// </typeparam>
        /// <param name="type">
        /// Перечисление.
        /// </param>
        /// <param name="value">
        /// Значение перечисления.
        /// </param>
        /// <returns>
        /// Модифицированное перечисление.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T Reverse<T>(this Enum type, T value) {
            // Toggles the flag: if all bits of value are set they are cleared, otherwise they are
            // set. Flags 0b0101 with value 0b0100 give 0b0001.
            if (type.Has(value)) {
                return type.Remove(value);
            }
            return type.Add(value);
        }

        /// <summary>
        /// Имеется ли значение в выбранной переменной.
        /// </summary>
        /// <typeparam name="T">
        /// Тип элемента.
        /// </typeparam>
        /// <param name="type">
        /// Перечисление.
        /// </param>
        /// <param name="value">
        /// Значение перечисления.
        /// </param>
        /// <returns>
        /// True или False.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Has<T>(this Enum type, T value) {
            try {
                // The unboxing casts only succeed for enums whose underlying type is int. Any
                // other underlying type lands in the catch and reports false. For a value of zero
                // the test is always true.
                return (((int)(object)type & (int)(object)value) == (int)(object)value);
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Соответствует ли значение выбранной переменной выбранному значению.
        /// </summary>
        /// <typeparam name="T">
        /// Тип элемента.
        /// </typeparam>
        /// <param name="type">
        /// Перечисление.
        /// </param>
        /// <param name="value">
        /// Значение перечисления.
        /// </param>
        /// <returns>
        /// True или False.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Is<T>(this Enum type, T value) {
            try {
                // Compares raw numbers only, so two different enum types with the same int value
                // are equal here.
                return (int)(object)type == (int)(object)value;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Добавление значения выбранной переменной.
        /// </summary>
        /// <typeparam name="T">
        /// Тип элемента.
        /// </typeparam>
        /// <param name="type">
        /// Перечисление.
        /// </param>
        /// <param name="value">
        /// Значение перечисления.
        /// </param>
        /// <returns>
        /// Модифицированное перечисление.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T Add<T>(this Enum type, T value) {
            try {
                // Casting the int back to T works only when T is an enum over int, or int itself.
                // Any other T makes the cast fail, and the failure is rethrown as
                // ArgumentException.
                return (T)(object)((int)(object)type | (int)(object)value);
            } catch (Exception ex) {
                throw new ArgumentException(string.Format("Не удалось добавить значение типа {0}.", typeof(T).Name), ex);
            }
        }

        /// <summary>
        /// Удаление значения выбранной переменной.
        /// </summary>
        /// <typeparam name="T">
        /// Тип элемента.
        /// </typeparam>
        /// <param name="type">
        /// Перечисление.
        /// </param>
        /// <param name="value">
        /// Значение перечисления.
        /// </param>
        /// <returns>
        /// Модифицированное перечисление.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T Remove<T>(this Enum type, T value) {
            try {
                // Clears the bits of value. 0b0111 with value 0b0010 gives 0b0101.
                return (T)(object)((int)(object)type & ~(int)(object)value);
            } catch (Exception ex) {
                throw new ArgumentException(string.Format("Не удалось добавить значение типа {0}.", typeof(T).Name), ex);
            }
        }

        /// <summary>
        /// Получение значений выбранной переменной.
        /// </summary>
        /// <typeparam name="T">
        /// Тип элемента.
        /// </typeparam>
        /// <param name="type">
        /// Перечисление.
        /// </param>
        /// <returns>
        /// Значения выбранной переменной.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T[] GetValues<T>(this Enum type) {
            var returnList = new List<T>();
            // T must be an enum type, or Enum.GetValues throws. A zero-valued member is always
            // included, because Has is true for zero.
            foreach (T value in Enum.GetValues(typeof(T))) {
                if (type.Has(value)) {
                    returnList.Add(value);
                }
            }
            return returnList.ToArray();
        }

        /// <summary>
        /// Получение значений выбранной переменной.
        /// </summary>
        /// <param name="type">
        /// Перечисление.
        /// </param>
        /// <returns>
        /// Значения выбранной переменной.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Enum[] GetValuesNonGeneric(this Enum type) {
            var returnList = new List<Enum>();
            // Uses the runtime type of the argument, so it needs no type parameter. Composite
            // members whose bits are all set are listed too.
            foreach (Enum value in Enum.GetValues(type.GetType())) {
                if (type.Has(value)) {
                    returnList.Add(value);
                }
            }
            return returnList.ToArray();
        }

        /// <summary>
        /// Получение имен значений выбранной переменной.
        /// </summary>
        /// <typeparam name="T">
        /// Тип элемента.
        /// </typeparam>
        /// <param name="type">
        /// Перечисление.
        /// </param>
        /// <returns>
        /// Имена значений выбранной переменной.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] GetNames<T>(this Enum type) {
            var returnList = new List<string>();
            foreach (var value in type.GetValues<T>()) {
                // Names come from the enum's ToString, so a value with several names resolves to
                // just one of them.
                returnList.Add(value.ToString());
            }
            return returnList.ToArray();
        }
    }
}
