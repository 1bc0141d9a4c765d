/*
 * Business error coded XTime.SportAnalyse:OrderBuyLimitError, with the name argument passed as the
 * exception message.
 */
using Volo.Abp;

namespace QuaviNia.XTime.SportAnalyse.Exceptions
{
    /// <summary>
    /// 超出限购数量
    /// </summary>
    public class OrderBuyLimitErrorException : BusinessException
    {
        public OrderBuyLimitErrorException(string name) : base("XTime.SportAnalyse:OrderBuyLimitError", name)
        {
        }
    }
}
