/*
 * Prices the items sitting in the shopping cart inventory and settles the order when the player
 * checks out. SetIsPlayerPurchasing switches between buying and selling and then recomputes.
 * UpdateOrder derives orderCost or saleValue and writes the label. CompleteOrder recomputes first,
 * then moves cash and items and empties the cart. orderCost and saleValue are shared state that
 * only hold the right totals right after UpdateOrder has run on the current cart.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The shop checkout: totals the items in the shop's buy/sell cart and completes the order
public class ShoppingCartScript : MonoBehaviour
{
    public UIManagerScript uiManagerScript;

    public Text orderTypeText;
    public Text orderValueText;

    /// <summary>
    /// Chooses which total UpdateOrder computes and which branch CompleteOrder takes. Set it
    /// through SetIsPlayerPurchasing so the label follows.
    /// </summary>
    public bool isPlayerPurchasing = true;
    public int orderCost;
    public int saleValue;

    public void SetIsPlayerPurchasing(bool isPlayerPurchasingIn)
    {
        Debug.Log("ShoppingCartScript.SetIsPlayerPurchasing. Method called. Is purchasing: " + isPlayerPurchasingIn);
        isPlayerPurchasing = isPlayerPurchasingIn;

        if (isPlayerPurchasing)
        {
            orderTypeText.text = "ORDER COST";
        }
        else
        {
            orderTypeText.text = "SALE VALUE";
        }

        // Recompute at once so the value shown matches the new mode and not the previous one.
        UpdateOrder();
    }

    // Both the buy and the sell screen put their cart items in the shopping cart inventory
    public void UpdateOrder()
    {
        GameDataScript gameDataScript = uiManagerScript.gameDataScript;
        List<Item> cartItems = gameDataScript.GetSubInventory((int)Enums.inventoryMainTypeEnum.shoppingCartInventory, 0);

        orderCost = 0;
        saleValue = 0;

        for (int i = 0; i < cartItems.Count; i++)
        {
            Item cartItem = cartItems[i];
            if (isPlayerPurchasing)
            {
                // The cast truncates. baseCost 200 at multiplier 1.0 gives 200; with Wealth of
                // Nations on any itemType but 5 it becomes (int)(200 × 0.92) = 184. A buy price
                // can truncate to 0, and there is no floor on this side.
                int buyPrice = (int)(cartItem.baseCost * gameDataScript.buyValueMultiplier);
                if (cartItem.itemType != 5 && gameDataScript.hasWealthOfNations)
                {
                    buyPrice = (int)(cartItem.baseCost * gameDataScript.buyValueMultiplier * 0.92f);
                }
                orderCost += buyPrice * cartItem.numberOfItems;
            }
            else
            {
                // Selling gets 8% more instead. baseCost 100 at multiplier 0.5 gives 50, or 54
                // with Wealth of Nations. A price that truncates to 0, such as baseCost 1 at 0.5,
                // is raised to 1 below.
                int finalSaleValue = (int)(cartItem.baseCost * gameDataScript.sellValueMultiplier);
                if (cartItem.itemType != 5 && gameDataScript.hasWealthOfNations)
                {
                    finalSaleValue = (int)(cartItem.baseCost * gameDataScript.sellValueMultiplier * 1.08f);
                }
                if (finalSaleValue < 1)
                {
                    finalSaleValue = 1;
                }
                saleValue += finalSaleValue * cartItem.numberOfItems;
            }
        }

        Debug.Log("ShoppingCartScript.UpdateOrder. Items in cart: " + cartItems.Count + " order cost: " + orderCost + " sale value: " + saleValue);

        if (isPlayerPurchasing)
        {
            // The red text is only a warning; CompleteOrder is what refuses the order.
            if (orderCost > gameDataScript.cash)
            {
                orderValueText.text = "<color=Red>€" + orderCost + "</color>";
            }
            else
            {
                orderValueText.text = "€" + orderCost;
            }
        }
        else
        {
            orderValueText.text = "€" + saleValue;
        }
    }

    // Checkout button: pay for (or get paid for) the items in the cart
    public void CompleteOrder()
    {
        // Recomputes first so the totals match the cart and mode as they are now, not as the last
        // update saw them.
        UpdateOrder();
        GameDataScript gameDataScript = uiManagerScript.gameDataScript;
        List<Item> cartItems = gameDataScript.GetSubInventory((int)Enums.inventoryMainTypeEnum.shoppingCartInventory, 0);
        Debug.Log("ShoppingCartScript.CompleteOrder. Method called. Is purchasing: " + isPlayerPurchasing + " items in cart: " + cartItems.Count);

        if (cartItems.Count == 0)
        {
            uiManagerScript.uiInputAudioScript.PlayUINegative();
            return;
        }

        if (isPlayerPurchasing)
        {
            if (orderCost > gameDataScript.cash)
            {
                uiManagerScript.uiInputAudioScript.PlayUINegative();
                uiManagerScript.notificationManager.InstantiateNotification("Not enough cash to complete the order.", uiManagerScript.notificationManager.cashSprite);
                return;
            }

            uiManagerScript.ReduceCash(orderCost);
            for (int i = 0; i < cartItems.Count; i++)
            {
                gameDataScript.AddItemToCorrectInventory(cartItems[i], (int)Enums.inventoryMainTypeEnum.homeInventory);
            }
            // Only purchases add to the shop spending count, and the amount is recorded after the
            // cash has been taken.
            gameDataScript.IncreaseCashSpentInShop(orderCost);
        }
        else
        {
            uiManagerScript.IncreaseCash(saleValue);
        }

        // Clears the list GetSubInventory returned. The cart display is then refreshed and the
        // totals recomputed from the cart as it now is.
        cartItems.Clear();
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
        uiManagerScript.shopBuySellCartDisplayScript.RefreshInventory();
        UpdateOrder();
    }
}
