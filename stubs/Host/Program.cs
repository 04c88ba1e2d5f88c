// Stands in for the phone platform (Android or iOS) that would host the app: it sets up
// Xamarin.Forms, creates the App and writes its main page out as a renderer would draw it.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace AvatarApp.Host
{
    public class Program : IPlatformServices, ISystemResourcesProvider
    {
        public static void Main()
        {
            Init();
            Write(new App().MainPage, 0);
        }

        public static void Init()
        {
            var platform = new Program();
            Device.PlatformServices = platform;
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(platform);
        }

        static void Write(Element element, int depth)
        {
            var indent = new string(' ', depth * 2);
            if (element is Label label)
                Console.WriteLine(indent + label.Text);
            if (element is Image image && image.Source is FileImageSource photo)
                Console.WriteLine(indent + photo.File
                    + (File.Exists(Path.Combine(AppContext.BaseDirectory, photo.File)) ? "" : " (missing)"));
            if (element is CollectionView list)
                foreach (var item in list.ItemsSource)
                {
                    var row = (Element)list.ItemTemplate.CreateContent();
                    row.BindingContext = item;
                    Write(row, depth + 1);
                }
            foreach (var child in ((IElementController)element).LogicalChildren)
                Write(child, depth + 1);
        }

        public bool IsInvokeRequired => false;

        /// <summary>
        /// Runs the action at once on the calling thread, whereas Xamarin.Forms on Android and iOS
        /// posts it to the UI thread to run later.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => action();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) =>
            size == NamedSize.Large ? 22 : size == NamedSize.Medium ? 17 : 14;

        public IResourceDictionary GetSystemResources() => new ResourceDictionary();

        /// <summary>
        /// Returns no assemblies where a platform lists the app's loaded ones, so Xamarin.Forms
        /// finds no types registered through assembly attributes.
        /// </summary>
        public Assembly[] GetAssemblies() => new Assembly[0];

        public Ticker CreateTicker() => null;
        public string GetHash(string input) => null;
        public string GetMD5Hash(string input) => null;
        public Color GetNamedColor(string name) => default;
        public OSAppTheme RequestedTheme => default;
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => null;
        public IIsolatedStorageFile GetUserStoreForApplication() => null;
        public void OpenUriAction(Uri uri) { }
        public void StartTimer(TimeSpan interval, Func<bool> callback) { }
        public string RuntimePlatform => null;
        public void QuitApplication() { }
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => default;
    }
}
