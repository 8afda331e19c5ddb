/*
 * Empty subclass of UIBasePage that adds no members.
 */
using UnityEngine;

public class TestUIMain : UIBasePage {
}
