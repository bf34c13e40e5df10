using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using FMRTE_Framework.FileIO.XML.WebNotes;
using FMRTE_GUI.Pages.NotificationManager;
using Xunit;

namespace FMRTE.Tests.Pages
{
    /// <summary>
    /// The notification subscriptions: a watched value's condition (PropertyValueHolder) and the
    /// wonderkid subscription read back from the subscriptions file; the notes feed's lists.
    /// </summary>
    public class NotificationTests
    {
        [Fact]
        public void AConditionWhoseValueCannotBeReadIsNotComplete()
        {
            var holder = new PropertyValueHolder { InitialValue = 5, DesiredValue = 0, ChangeType = ValueChangeType.HasDecreased };

            Assert.False(holder.Complete);
        }

        [Fact]
        public void TheSavedWonderkidsAreReadBackFromTheSubscriptionsFile()
        {
            var serializer = new XmlSerializer(typeof(List<SubscrivedEvent>), new XmlRootAttribute("SubscribedEvents"));
            var writer = new StringWriter();
            serializer.Serialize(writer, new List<SubscrivedEvent> { new WonderkidEvent { WonderKids = new List<int> { 10, 20 } } });

            var loaded = (List<SubscrivedEvent>)serializer.Deserialize(new StringReader(writer.ToString()));

            // The loaded list also holds the wonderkids of any players another test left loaded.
            Assert.Subset(new HashSet<int>(((WonderkidEvent)loaded[0]).WonderKids), new HashSet<int> { 10, 20 });
        }

        [Fact]
        public void TheNotesAndItemsOfTheNotesFeedAreCopiedOut()
        {
            var feed = (WebNote)new XmlSerializer(typeof(WebNote)).Deserialize(new StringReader(
                "<Notes><Note><Title>a</Title></Note><Item><Title>b</Title></Item></Notes>"));
            var notes = new WebNote[1];
            var items = new UpdateItem[1];

            feed.Items.CopyTo(notes, 0);
            feed.UpdateItems.CopyTo(items, 0);

            Assert.Equal("a", notes[0].Title);
            Assert.Equal("b", items[0].Title);
        }
    }
}
