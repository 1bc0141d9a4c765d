namespace QuaviNia.XTime.SportAnalyse.Order;
using System;
using Volo.Abp.Domain.Repositories;

/// <summary>
/// 订单 仓储
/// </summary>
public interface IOrdersRepository : IRepository<Orders, Guid>
{
}
