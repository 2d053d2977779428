/*
 * Sets the thread culture from the TEMP_LANG environment variable and then from the first
 * command-line argument, so the argument wins when both are given. It then claims a machine-wide
 * named mutex; a second running copy fails to get it and shuts itself down, and on exit the owning
 * instance releases it.
 */
using System;
using System.Windows;

namespace UNOConsole
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        // Mutex = mutual exclusion
        System.Threading.Mutex _mutex;

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            //他のアプリケーションのインストーラーから起動された時に使用
            string tempLang = Environment.GetEnvironmentVariable("TEMP_LANG");
            if (tempLang != null)
            {
                SetCurrentCulture(tempLang);
            }

            //コマンドライン引数のチェック
            if (0 < e.Args.Length)
            {
                SetCurrentCulture(e.Args[0]);
            }

            // The Global\ prefix puts the name in the machine-wide namespace, so copies started in
            // other user sessions also see it.
            _mutex = new System.Threading.Mutex(false, @"Global\UNOConsole");

            //Mutex取得できたらOK
            if (_mutex.WaitOne(0, false)) return;
            //失敗したら、終了
            _mutex.Close();
            _mutex = null;
            //アプリケーション終了
            Shutdown();
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            if (_mutex != null)
            {
                _mutex.ReleaseMutex();
                _mutex.Close();
            }
            _mutex = null;
        }

        /// <summary>
        /// 特定の言語設定に切り替える
        /// </summary>
        /// <param name="culname">カルチャ名(日本語ならja-JP)</param>
        static void SetCurrentCulture(string culname)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(culname);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culname);
        }
    }
}
