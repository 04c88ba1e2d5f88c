// Stands in for AvatarView of the Xamarin.CommunityToolkit package, which the NuGet registry here
// does not serve: only the members that MainPage.xaml sets.
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    public class AvatarView : ContentView
    {
        public static readonly BindableProperty TextProperty = Create<string>(nameof(Text));
        public static readonly BindableProperty SourceProperty = Create<ImageSource>(nameof(Source));
        public static readonly BindableProperty SizeProperty = Create<double>(nameof(Size));
        public static readonly BindableProperty ColorProperty = Create<Color>(nameof(Color));
        public static readonly BindableProperty TextColorProperty = Create<Color>(nameof(TextColor));

        readonly Frame circle = new Frame { Padding = 0, HasShadow = false, IsClippedToBounds = true };
        readonly Label initials = new Label { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
        readonly Image photo = new Image { Aspect = Aspect.AspectFill };

        public AvatarView()
        {
            // The photo comes after the initials, so it is drawn over them wherever it loads.
            circle.Content = new Grid { Children = { initials, photo } };
            Content = circle;
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public ImageSource Source
        {
            get => (ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public double Size
        {
            get => (double)GetValue(SizeProperty);
            set => SetValue(SizeProperty, value);
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        static BindableProperty Create<T>(string name) =>
            BindableProperty.Create(name, typeof(T), typeof(AvatarView), default(T),
                propertyChanged: (view, oldValue, newValue) => ((AvatarView)view).Update());

        void Update()
        {
            circle.WidthRequest = circle.HeightRequest = Size;
            circle.CornerRadius = (float)(Size / 2);
            circle.BackgroundColor = Color;
            initials.Text = Text;
            initials.TextColor = TextColor;
            photo.Source = Source;
        }
    }
}
