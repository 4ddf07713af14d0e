using System;
using System.Drawing;
using Xunit;

public class ValueTests
{
    [Fact]
    public void CopiesTakeTheDeclaredTypeFirstConvertKnownKindsAndRefuseOthers()
    {
        var text = new TextNode();
        var box = new ValueBox("abc");
        // The declared type set here is what apad reports after the copy.
        box.gcg(typeof(string));
        text.__nfc653cb15d6422ceaad57ac9(box);
        Assert.Equal("abc", text.GetText());
        Assert.Equal(typeof(string), text.apad());

        var number = new IntegerValue(2);
        number.gcg(typeof(int));
        Assert.Throws<ArgumentOutOfRangeException>(() => text.__nfc653cb15d6422ceaad57ac9(number));
        // The declared type is taken over even though the conversion itself failed.
        Assert.Equal(typeof(int), text.apad());

        var flag = new BooleanValue();
        // Integer 2 converts to true, and decimal 0 to false.
        Assert.True(flag.__nfc653cb15d6422ceaad57ac9(number).__nfc653cb15d6422ceaad57ac9() is true);
        flag.__nfc653cb15d6422ceaad57ac9(new DecimalValue(0m));
        Assert.False(flag.GetBoolean());
    }

    [Fact]
    public void ClonesCopyThePayloadButValueNodeSharesItsBoxAndCopiesFieldsIntoIt()
    {
        var flag = new BooleanValue();
        flag.SetBoolean(true);
        var flagCopy = (BooleanValue)flag.Clone();
        flag.SetBoolean(false);
        Assert.True(flagCopy.GetBoolean());

        var node = new ValueNode(new Point(1, 2));
        object box = node.GetValue();
        // A ValueNode clone shares the same box object.
        Assert.Same(box, ((ValueNode)node.Clone()).GetValue());
        node.__nfc653cb15d6422ceaad57ac9(new ValueNode(new Point(5, 6)));
        // Copying from another node writes its fields into the existing box, so the box object
        // stays the same.
        Assert.Same(box, node.GetValue());
        Assert.Equal(new Point(5, 6), (Point)box);

        Assert.Throws<ArgumentException>(() => node.SetValue("text"));
    }

    [Fact]
    public void ArrayElementRefsCompareByLocationNotByValue()
    {
        int[] first = { 1, 2, 3 };
        var element = new ArrayElementRef();
        element.SetArray(first);
        element.SetIndex(1);
        element.Value = 20;
        Assert.Equal(20, first[1]);

        var copy = (ArrayElementRef)element.Clone();
        // Sameness means the same array and index; an equal value in a copied array does not
        // count.
        Assert.True(element.IsSameAs(copy));
        var elsewhere = new ArrayElementRef();
        elsewhere.SetArray((int[])first.Clone());
        elsewhere.SetIndex(1);
        Assert.Equal(element.Value, elsewhere.Value);
        Assert.False(element.IsSameAs(elsewhere));
    }
}
