/*
 * Checks with xUnit that the app opens on a MainPage whose agenda list shows
 * ContentItemsCollection. It also checks that each row from the list's template binds a contact's
 * Nome and Foto into an AvatarView and its Contato into a label, and that assigning the collection
 * raises PropertyChanged only for a different list. xUnit makes a new instance for each test, so
 * the constructor sets up the host platform before each one.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xunit;

namespace AvatarApp.Tests
{
    public class MainPageTests
    {
        public MainPageTests()
        {
            // Sets Device.PlatformServices and the system resources provider before any page is
            // built, since the pages created below rely on Xamarin.Forms having a platform.
            Host.Program.Init();
        }

        /// <summary>
        /// Takes the page's second StackLayout child as the agenda, so a change to MainPage's
        /// layout order makes this cast fail.
        /// </summary>
        static CollectionView Agenda(MainPage page) => (CollectionView)((StackLayout)page.Content).Children[1];

        [Fact]
        public void AppStartsOnTheAgendaWithARowPerContact()
        {
            var page = Assert.IsType<MainPage>(new App().MainPage);
            var list = Agenda(page);
            Assert.Same(page.ContentItemsCollection, list.ItemsSource);

            var contact = page.ContentItemsCollection[0];
            var row = (Grid)list.ItemTemplate.CreateContent();
            row.BindingContext = contact;
            var avatar = row.Children.OfType<AvatarView>().Single();
            Assert.Equal(contact.Nome, avatar.Text);
            Assert.Equal(contact.Foto, ((FileImageSource)avatar.Source).File);
            Assert.Equal(contact.Contato, row.Children.OfType<Label>().Single().Text);
        }

        [Fact]
        public void ANewListReachesTheViewAndTheSameListRaisesNoChange()
        {
            var page = new MainPage();
            var changes = new List<string>();
            page.PropertyChanged += (sender, e) => changes.Add(e.PropertyName);
            var contacts = new ObservableCollection<MainPage.Contatos> { new MainPage.Contatos { Nome = "ZZ" } };

            page.ContentItemsCollection = contacts;
            Assert.Same(contacts, Agenda(page).ItemsSource);
            Assert.Equal(new[] { nameof(MainPage.ContentItemsCollection) }, changes);

            // Assigning the very same list again must leave the recorded changes at one.
            page.ContentItemsCollection = contacts;
            Assert.Single(changes);
        }
    }
}
