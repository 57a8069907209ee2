/*
 * Checks SimpleJSON's parse, edit and write round trip, its string escapes, how missing keys read
 * and get created, and the tag byte Serialize writes for each kind of value.
 */
using System.IO;
using SimpleJSON;
using Xunit;

public class SimpleJSONTests
{
	[Fact]
	public void LoLeidoSeEscribeIgualEnSignificado()
	{
		JSONNode nodo = JSON.Parse(" {\"a\": [1, 2.5, \"x\"], \"b\": {\"c\": true, \"d\": null} } ");
		Assert.Equal(2.5f, nodo["a"][1].AsFloat);
		Assert.True(nodo["b"]["c"].AsBool);
		nodo["a"][0].AsInt = 7;
		nodo.Remove("b");

		// Once written, every value is a quoted string, the number 7 included. The compact
		// ToString("") output parses back to the same text.
		Assert.Equal("{\"a\":[\"7\", \"2.5\", \"x\"]}", nodo.ToString());
		JSONNode otra = JSON.Parse(nodo.ToString(""));
		Assert.Equal(nodo.ToString(), otra.ToString());
		Assert.Equal(3, otra["a"].Count);
	}

	[Fact]
	public void LosEscapesVanYVuelven()
	{
		JSONNode nodo = JSON.Parse("[\"comillas \\\" barra \\\\ linea \\n tab \\t \\u0041\"]");
		Assert.Equal("comillas \" barra \\ linea \n tab \t A", nodo[0].Value);
		Assert.Equal("[\"comillas \\\" barra \\\\ linea \\n tab \\t A\"]", nodo.ToString());
		Assert.ThrowsAny<System.Exception>(() => JSON.Parse("[\"sin cerrar]"));
	}

	[Fact]
	public void UnaClaveQueFaltaSeLeeVaciaYSeAgregaAlAsignarle()
	{
		var objeto = new JSONClass();
		// A missing key compares equal to null, yet reads as an empty Value and is not added.
		// Assigning through two missing keys creates both levels.
		Assert.True(objeto["falta"] == null);
		Assert.Equal("", objeto["falta"].Value);
		Assert.Equal(0, objeto.Count);

		objeto["nueva"]["x"].AsInt = 5;
		Assert.Equal("{\"nueva\":{\"x\":\"5\"}}", objeto.ToString());
		// Removing an absent key gives null; removing by index returns the removed node.
		Assert.Null(objeto.Remove("otra"));
		Assert.Equal("5", objeto.Remove(0)["x"].Value);
	}

	[Theory]
	[InlineData("5", JSONBinaryTag.IntValue)]
	[InlineData("1.5", JSONBinaryTag.FloatValue)]
	[InlineData("true", JSONBinaryTag.BoolValue)]
	[InlineData("abc", JSONBinaryTag.Value)]
	public void SerializeMarcaCadaValorConSuTipo(string valor, JSONBinaryTag tag)
	{
		var flujo = new MemoryStream();
		var objeto = new JSONClass();
		objeto["k"] = new JSONData(valor);
		objeto.Serialize(new BinaryWriter(flujo));
		byte[] bytes = flujo.ToArray();
		Assert.Equal((byte)JSONBinaryTag.Class, bytes[0]);
		// Offset 7 is the child's tag. It follows one Class tag byte, a four-byte count, and the
		// key "k" as a one-byte length plus one character.
		Assert.Equal((byte)tag, bytes[7]);
	}
}
