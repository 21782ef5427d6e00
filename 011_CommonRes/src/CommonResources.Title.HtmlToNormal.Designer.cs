namespace Common.Res {
    /// <summary>
    ///   Строго типизированный класс ресурса для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс был автоматически создан средством StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX, а затем перезапустите ResGen
    // с параметром /str или перестройте свой проэкт VS.
    public partial class CommonResources {

        /// <summary>
        ///   Ищет локализованную строку, похожую на Веб-страница.
        /// </summary>
        public static string Title_Html {
            get {
                return ResourceManager.GetString("Title_Html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Информация о странице.
        /// </summary>
        public static string Title_HtmlInfo {
            get {
                return ResourceManager.GetString("Title_HtmlInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сообщения HTTP.
        /// </summary>
        public static string Title_Http {
            get {
                return ResourceManager.GetString("Title_Http", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заголовки сообщений.
        /// </summary>
        public static string Title_HttpHeaders {
            get {
                return ResourceManager.GetString("Title_HttpHeaders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изображение.
        /// </summary>
        public static string Title_Image {
            get {
                return ResourceManager.GetString("Title_Image", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Галерея изображений.
        /// </summary>
        public static string Title_Images {
            get {
                return ResourceManager.GetString("Title_Images", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Импорт.
        /// </summary>
        public static string Title_Import {
            get {
                return ResourceManager.GetString("Title_Import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Анализ информации.
        /// </summary>
        public static string Title_ImportAnalysis {
            get {
                return ResourceManager.GetString("Title_ImportAnalysis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ключевые слова.
        /// </summary>
        public static string Title_ImportKeywords {
            get {
                return ResourceManager.GetString("Title_ImportKeywords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файл шаблона.
        /// </summary>
        public static string Title_ImportTemplate {
            get {
                return ResourceManager.GetString("Title_ImportTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Информация.
        /// </summary>
        public static string Title_Info {
            get {
                return ResourceManager.GetString("Title_Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибки инициализации.
        /// </summary>
        public static string Title_InitializationErrors {
            get {
                return ResourceManager.GetString("Title_InitializationErrors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Установка.
        /// </summary>
        public static string Title_Install {
            get {
                return ResourceManager.GetString("Title_Install", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Установить пользовательские словари.
        /// </summary>
        public static string Title_InstallDictionaries {
            get {
                return ResourceManager.GetString("Title_InstallDictionaries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Установка пользовательского словаря.
        /// </summary>
        public static string Title_InstallDictionary {
            get {
                return ResourceManager.GetString("Title_InstallDictionary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Установленные.
        /// </summary>
        public static string Title_Installed {
            get {
                return ResourceManager.GetString("Title_Installed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Установка пакета.
        /// </summary>
        public static string Title_InstallPackage {
            get {
                return ResourceManager.GetString("Title_InstallPackage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверная конфигурация лицензии.
        /// </summary>
        public static string Title_InvalidLicenseDetails {
            get {
                return ResourceManager.GetString("Title_InvalidLicenseDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Инвертировать выделение.
        /// </summary>
        public static string Title_InvertSelection {
            get {
                return ResourceManager.GetString("Title_InvertSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на IP-адреса.
        /// </summary>
        public static string Title_IPAddresses {
            get {
                return ResourceManager.GetString("Title_IPAddresses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выдан.
        /// </summary>
        public static string Title_IssuedBy {
            get {
                return ResourceManager.GetString("Title_IssuedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Импортировать список.
        /// </summary>
        public static string Title_ItemsImport {
            get {
                return ResourceManager.GetString("Title_ItemsImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ключевые слова.
        /// </summary>
        public static string Title_Keywords {
            get {
                return ResourceManager.GetString("Title_Keywords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Анализ ключевых слов.
        /// </summary>
        public static string Title_KeywordsAnalyzer {
            get {
                return ResourceManager.GetString("Title_KeywordsAnalyzer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Импортировать ключевые слова.
        /// </summary>
        public static string Title_KeywordsImport {
            get {
                return ResourceManager.GetString("Title_KeywordsImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на База знаний.
        /// </summary>
        public static string Title_KnowledgeBase {
            get {
                return ResourceManager.GetString("Title_KnowledgeBase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Лицензия.
        /// </summary>
        public static string Title_License {
            get {
                return ResourceManager.GetString("Title_License", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Принятие лицензии.
        /// </summary>
        public static string Title_LicenseAcceptance {
            get {
                return ResourceManager.GetString("Title_LicenseAcceptance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Лицензирование.
        /// </summary>
        public static string Title_Licensing {
            get {
                return ResourceManager.GetString("Title_Licensing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Проверка ссылки.
        /// </summary>
        public static string Title_LinkCheck {
            get {
                return ResourceManager.GetString("Title_LinkCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Проверка ссылок.
        /// </summary>
        public static string Title_LinksChecker {
            get {
                return ResourceManager.GetString("Title_LinksChecker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузить.
        /// </summary>
        public static string Title_Load {
            get {
                return ResourceManager.GetString("Title_Load", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загруженные.
        /// </summary>
        public static string Title_Loaded {
            get {
                return ResourceManager.GetString("Title_Loaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка лицензии.
        /// </summary>
        public static string Title_LoadLicense {
            get {
                return ResourceManager.GetString("Title_LoadLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на История местоположений.
        /// </summary>
        public static string Title_LocationsHistory {
            get {
                return ResourceManager.GetString("Title_LocationsHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на История.
        /// </summary>
        public static string Title_Log {
            get {
                return ResourceManager.GetString("Title_Log", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Логотип.
        /// </summary>
        public static string Title_Logo {
            get {
                return ResourceManager.GetString("Title_Logo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Главное окно.
        /// </summary>
        public static string Title_MainWindow {
            get {
                return ResourceManager.GetString("Title_MainWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Управление.
        /// </summary>
        public static string Title_Manage {
            get {
                return ResourceManager.GetString("Title_Manage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Минификация.
        /// </summary>
        public static string Title_Minified {
            get {
                return ResourceManager.GetString("Title_Minified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Минимизация.
        /// </summary>
        public static string Title_Minify {
            get {
                return ResourceManager.GetString("Title_Minify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Свернуть все.
        /// </summary>
        public static string Title_MinimizeAll {
            get {
                return ResourceManager.GetString("Title_MinimizeAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отсутствующие расширения.
        /// </summary>
        public static string Title_MissingExtensions {
            get {
                return ResourceManager.GetString("Title_MissingExtensions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Режим.
        /// </summary>
        public static string Title_Mode {
            get {
                return ResourceManager.GetString("Title_Mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Переход....
        /// </summary>
        public static string Title_Navigate {
            get {
                return ResourceManager.GetString("Title_Navigate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Назад.
        /// </summary>
        public static string Title_NavigateBack {
            get {
                return ResourceManager.GetString("Title_NavigateBack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вперёд.
        /// </summary>
        public static string Title_NavigateForward {
            get {
                return ResourceManager.GetString("Title_NavigateForward", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перейти к результату.
        /// </summary>
        public static string Title_NavigateToResult {
            get {
                return ResourceManager.GetString("Title_NavigateToResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Переход к XXX.
        /// </summary>
        public static string Title_NavigateXXX {
            get {
                return ResourceManager.GetString("Title_NavigateXXX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сеть не доступна.
        /// </summary>
        public static string Title_NetworkNotAvailable {
            get {
                return ResourceManager.GetString("Title_NetworkNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создать.
        /// </summary>
        public static string Title_New {
            get {
                return ResourceManager.GetString("Title_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Далее.
        /// </summary>
        public static string Title_Next {
            get {
                return ResourceManager.GetString("Title_Next", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет.
        /// </summary>
        public static string Title_No {
            get {
                return ResourceManager.GetString("Title_No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тот список проектов недоступный в данный момент..
        /// </summary>
        public static string Title_NoRecentProjects {
            get {
                return ResourceManager.GetString("Title_NoRecentProjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Обычный.
        /// </summary>
        public static string Title_Normal {
            get {
                return ResourceManager.GetString("Title_Normal", resourceCulture);
            }
        }
    }
}
