/*
 * A Unity component that holds one current item's name, price and type.
 */
using UnityEngine;

public class Store : MonoBehaviour {
    private string curItemName;
    private int curItemPrice;
    private string curItemType;
}
