/*
 * Adds an empty Button subclass to the component menu that behaves exactly like Button.
 */
using UnityEngine.UI;
using UnityEngine;


[AddComponentMenu("UI/LT功能性按钮", 30)]
public class LTFuncButton : Button
{
}
