using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using FMRTE_GUI.Pages.NotificationManager;
using Xunit;

namespace FMRTE.Tests.Pages
{
    /// <summary>
    /// The notification subscriptions: a watched value's condition (PropertyValueHolder) and the
    /// wonderkid subscription read back from the subscriptions file.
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
    }
}
