/*
 * An empty IShopLookup implementation with no state and no work.
 */
using UnityEngine;

namespace zalsario
{
    public class ShopLookup : IShopLookup
    {

        public ShopLookup()
        {
        }
    }


}
