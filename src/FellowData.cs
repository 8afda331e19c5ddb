using UnityEngine;

public class FellowData
{
}
