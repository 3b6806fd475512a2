/*
 * Callback signature that takes a PopupButtonType value and returns nothing.
 */
using UnityEngine;

public delegate void ViewPopupDelegate( PopupButtonType ptr );
