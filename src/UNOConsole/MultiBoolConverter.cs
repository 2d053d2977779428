/*
 * WPF multi-binding converter yielding true only when at least one value is given and each is a
 * boxed true; an empty array or any non-bool gives false.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace UNOConsole {
    public class MultiBoolConverter : IMultiValueConverter {
        #region IMultiValueConverter Members

        public virtual object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            // 引数が何らかの条件を満たしている場合だけTrueを返す.
            return 0 < values.Length && values.All(value => value is bool && (bool)value);
        }

        /// <summary>
        /// The converter is one-way; binding back throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }

        #endregion
    }
}
