// Stand-in for the Helpshift SDK for Unity (namespace Helpshift): the HelpshiftSdk calls the game makes.
// There is no support service: install and the show* calls open nothing.
namespace Helpshift
{
    public class HelpshiftSdk
    {
        private static HelpshiftSdk m_instance;

        private HelpshiftSdk()
        {
        }

        public static HelpshiftSdk getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new HelpshiftSdk();
            }
            return m_instance;
        }

        public void install(string apiKey, string domainName, string appId)
        {
        }

        public void setUserIdentifier(string identifier)
        {
        }

        public void showConversation()
        {
        }

        public void showFAQs()
        {
        }

        public void showFAQSection(string sectionPublishId)
        {
        }

        public void showAlertToRateAppWithURL(string url)
        {
        }
    }
}
