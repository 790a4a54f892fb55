// Stand-in for EZ GUI's UIRadioBtn: a radio button; the scripts only use its input delegates and method to invoke.
public class UIRadioBtn : AutoSpriteControlBase
{
}
