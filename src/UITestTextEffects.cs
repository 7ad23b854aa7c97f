/*
 * Exercises Typewriter text reveal and WrapImage key replacement on a prefab loaded from
 * Resources. Setup instantiates Test-TextEffects and takes the Typewriter from its child named
 * text. Teardown destroys the root, so each test starts from a fresh instance.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UITestTextEffects : UITestWithRaces
{
    Typewriter typewriter;

    GameObject root;

    public UITestTextEffects()
    {
    }

    [UISetUp]
    public void Init()
    {
        root = Instantiate(Resources.Load("Test-TextEffects")) as GameObject;
        Transform text = root.transform.Find("text");
        typewriter = text.GetComponent<Typewriter>();
    }

    [UITearDown]
    public void CleanUp()
    {
        Destroy(root);
    }
    
    [UITest]
    public IEnumerable PlainTypewriter()
    {
        string typewriterTest = "typewriter test";
        typewriter.Init(typewriterTest);
        typewriter.Play();

        // Expected state right after Play: the first character is plain and the rest goes through
        // WrapTransparent, giving "t" plus the wrapped "ypewriter test".
        string startingStr = typewriterTest.Substring(0, 1) + Typewriter.WrapTransparent(typewriterTest.Substring(1));

        // Waits one character interval (CharsPerSecond 20 would wait 0.05 s), after which two
        // characters are expected to be shown.
        yield return new WaitForSeconds(1.0f / typewriter.CharsPerSecond);

        string nextStr = typewriterTest.Substring(0, 2) + Typewriter.WrapTransparent(typewriterTest.Substring(2));

        yield return new WaitForSeconds(1.0f);

    }

    [UITest]
    public IEnumerable TypewriterWithTags()
    {
        string tagTest = "<b>b</b>outside";
        typewriter.Init(tagTest);
        typewriter.Play();

        // The tags stay whole, and the unrevealed part is wrapped both inside and after the bold
        // tag, so the markup stays nested.
        string startAssert = "<b>b<color=#0000></color></b><color=#0000>outside</color>";

        yield return new WaitForSeconds(1.0f / typewriter.CharsPerSecond);

        string tagOutAssert = "<b>b</b>o<color=#0000>utside</color>";
    }


    [UITest]
    public IEnumerable WrapImageInsideText()
    {
        WrapImage wrap = typewriter.GetComponent<WrapImage>();
        Image img = typewriter.GetComponentInChildren<Image>();
        WrapImage.Entry e = new WrapImage.Entry()
        {
            key = "{k}",
            target = img,
            additionalScale = 1.0f
        };

        // Replaces all keys, so only "{k}" maps to the child Image, at scale 1.
        wrap.Keys.Clear();
        wrap.Keys.Add(e);

        typewriter.Text.text = "test <color=#0000>{k} test</color>";
        // Two end-of-frame waits after each text change give the text and image layout time to
        // update.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        typewriter.Text.text = "test {k} test";
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        // These are the expected image bounds with the key on the first line; the second bounds
        // are for the key moved to the next line.
        var targetPos = new Bounds(new Vector3(-167.5f, 409.5f, 0.0f), new Vector3(1.0f, 1.0f, 0.0f));

        typewriter.Text.text = "test  test\n{k} test";
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        targetPos = new Bounds(new Vector3(-725.5f, 49.5f, 0.0f), new Vector3(1.0f, 1.0f, 0.0f));
    }
}
