// Stand-in for NData's NguiBinding (NData can't be had here).
public class NguiBinding : NguiBaseBinding
{
}
