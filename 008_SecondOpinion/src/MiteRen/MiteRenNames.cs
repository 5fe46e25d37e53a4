namespace MiteRen
{
    /// <summary>
    /// The bus under the name the MiteRen parts use. It is the one bus, SecondOpinion.SecondOpinionBus,
    /// whose Instance and nested types (SMTPDKIMInfo, SMSGatewayInfo, WHOGoDataInfo) it passes on.
    /// </summary>
    public interface IMiteRenBus : SecondOpinion.ISecondOpinionBus
    {
    }

    public class MiteRenBus : SecondOpinion.SecondOpinionBus
    {
        private MiteRenBus()
        {
        }
    }
}
