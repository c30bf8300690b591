/*
 * Lists the four input scheme values, KEYBOARD, STEERING, ACCELOROMETER and UIBUTTONS.
 */
using UnityEngine;

public enum InputType{
	KEYBOARD,
	STEERING,
	ACCELOROMETER,
	UIBUTTONS
}
