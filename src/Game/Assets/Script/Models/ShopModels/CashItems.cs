/*
 * Plain string data for one cash shop entry: price, quantity, icon and id.
 */
using UnityEngine;

namespace zalsario
{
    public class CashItems : ICashItems
    {
        public string price {get; set;}
        public string quantity {get; set;}
        public string iconName {get; set;}
        public string itemId { get; set;}
    }
}
