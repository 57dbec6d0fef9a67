// Stand-in for MonoGame's EffectProcessor, which compiles .fx only through Wine and Windows' fxc.
// It writes a DesktopGL (MGFX) effect with the .fx file's own top-level parameters (type, name,
// array size) and its technique and pass names; every pass runs one trivial GLSL shader pair that
// draws nothing, so the effect is a blank placeholder whose parameters and techniques the game can
// set and select by name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;
using Microsoft.Xna.Framework.Graphics;

namespace StandInEffectProcessor
{
    [ContentProcessor(DisplayName = "Effect - Stand-in (blank GLSL)")]
    public class StandInEffectProcessor : ContentProcessor<EffectContent, CompiledEffectContent>
    {
        const int Signature = 0x5846474D; // "MGFX"

        // Every vertex lands outside the clip volume, so nothing is drawn.
        const string VertexShader = "void main() { gl_Position = vec4(2.0, 2.0, 2.0, 1.0); }";
        const string PixelShader = "void main() { gl_FragColor = vec4(0.0); }";

        static readonly Regex Parameter = new Regex(
            @"^(?:uniform\s+|extern\s+|shared\s+)*(\w+)\s+(\w+)\s*(?:\[\s*(\d+)\s*\])?\s*(?::\s*\w+\s*)?(?:=.*)?$",
            RegexOptions.Singleline);
        static readonly Regex Vector = new Regex(@"^(float|int|bool|half)([1-4])?(?:x([1-4]))?$");

        public override CompiledEffectContent Process(EffectContent input, ContentProcessorContext context)
        {
            // The code is read as written, with no preprocessing, so parameters and techniques in
            // an #include'd file are not found, whereas MonoGame's EffectProcessor runs the
            // preprocessor and reads included files.
            string code = Regex.Replace(input.EffectCode, @"//[^\n]*|/\*.*?\*/", " ", RegexOptions.Singleline);

            MemoryStream body = new MemoryStream();
            BinaryWriter w = new BinaryWriter(body);
            w.Write(0); // constant buffers
            w.Write(2); // shaders: 0 vertex, 1 pixel
            WriteShader(w, true, VertexShader);
            WriteShader(w, false, PixelShader);

            List<string> statements = new List<string>();
            List<KeyValuePair<string, List<string>>> techniques = new List<KeyValuePair<string, List<string>>>();
            int depth = 0, start = 0;
            KeyValuePair<string, List<string>> technique = default;
            for (int i = 0; i < code.Length; i++)
            {
                char c = code[i];
                if (c == '{')
                {
                    string head = code.Substring(start, i - start).Trim();
                    Match m = Regex.Match(head, @"^(technique\w*|pass)\s+(\w+)");
                    if (depth == 0 && m.Success && m.Groups[1].Value != "pass")
                        techniques.Add(technique = new KeyValuePair<string, List<string>>(m.Groups[2].Value, new List<string>()));
                    else if (depth == 1 && m.Success && m.Groups[1].Value == "pass" && technique.Value != null)
                        technique.Value.Add(m.Groups[2].Value);
                    depth++;
                    start = i + 1;
                }
                else if (c == '}')
                {
                    if (--depth == 0)
                        technique = default;
                    start = i + 1;
                }
                else if (c == ';')
                {
                    if (depth == 0)
                        statements.Add(code.Substring(start, i - start).Trim());
                    start = i + 1;
                }
            }

            List<string[]> parameters = new List<string[]>();
            foreach (string s in statements)
            {
                Match m = Parameter.Match(s);
                if (m.Success && Type(m.Groups[1].Value, out _, out _, out _, out _))
                    parameters.Add(new[] { m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value });
            }
            w.Write(parameters.Count);
            foreach (string[] p in parameters)
            {
                Type(p[0], out EffectParameterClass cls, out EffectParameterType type, out int rows, out int columns);
                int elements = p[2].Length > 0 ? int.Parse(p[2]) : 0;
                WriteParameter(w, cls, type, p[1], rows, columns, elements > 0);
                if (elements == 0)
                    continue;
                w.Write(elements);
                for (int e = 0; e < elements; e++)
                    WriteParameter(w, cls, type, "", rows, columns, false);
                w.Write(0); // struct members
            }

            if (techniques.Count == 0)
                throw new InvalidContentException("The effect declares no technique.", input.Identity);
            w.Write(techniques.Count);
            foreach (KeyValuePair<string, List<string>> t in techniques)
            {
                w.Write(t.Key);
                w.Write(0); // annotations
                w.Write(t.Value.Count);
                foreach (string pass in t.Value)
                {
                    w.Write(pass);
                    w.Write(0); // annotations
                    w.Write(0); // vertex shader
                    w.Write(1); // pixel shader
                    // State assignments written inside a .fx pass, such as blend or cull settings,
                    // are ignored here, whereas MonoGame's EffectProcessor turns them into the
                    // pass's blend, depth-stencil and rasterizer states.
                    w.Write(false); // no blend, depth-stencil or rasterizer state
                    w.Write(false);
                    w.Write(false);
                }
            }
            w.Write(Signature);

            byte[] data = body.ToArray();
            // The runtime caches effects by this key, so it must differ between effects.
            int key = unchecked((int)2166136261);
            foreach (byte b in data)
                key = unchecked((key ^ b) * 16777619);

            MemoryStream output = new MemoryStream();
            BinaryWriter h = new BinaryWriter(output);
            h.Write(Signature);
            h.Write((byte)10); // MGFX version
            h.Write((byte)0); // OpenGL profile
            h.Write(key);
            h.Write(data);
            return new CompiledEffectContent(output.ToArray());
        }

        static bool Type(string name, out EffectParameterClass cls, out EffectParameterType type, out int rows, out int columns)
        {
            cls = EffectParameterClass.Object;
            rows = columns = 0;
            switch (name.ToLowerInvariant())
            {
                case "texture": type = EffectParameterType.Texture; return true;
                case "texture1d": type = EffectParameterType.Texture1D; return true;
                case "texture2d": type = EffectParameterType.Texture2D; return true;
                case "texture3d": type = EffectParameterType.Texture3D; return true;
                case "texturecube": type = EffectParameterType.TextureCube; return true;
            }
            Match m = Vector.Match(name == "matrix" ? "float4x4" : name == "vector" ? "float4" : name);
            type = !m.Success ? EffectParameterType.Void
                : m.Groups[1].Value == "int" ? EffectParameterType.Int32
                : m.Groups[1].Value == "bool" ? EffectParameterType.Bool : EffectParameterType.Single;
            if (!m.Success)
                return false;
            int a = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 1;
            if (m.Groups[3].Success)
            {
                cls = EffectParameterClass.Matrix;
                rows = a;
                columns = int.Parse(m.Groups[3].Value);
            }
            else
            {
                cls = m.Groups[2].Success ? EffectParameterClass.Vector : EffectParameterClass.Scalar;
                rows = 1;
                columns = a;
            }
            return true;
        }

        static void WriteParameter(BinaryWriter w, EffectParameterClass cls, EffectParameterType type, string name, int rows, int columns, bool array)
        {
            w.Write((byte)cls);
            w.Write((byte)type);
            w.Write(name);
            w.Write(""); // semantic
            w.Write(0); // annotations
            w.Write((byte)rows);
            w.Write((byte)columns);
            if (array)
                return; // the caller writes the elements and struct members
            w.Write(0); // elements
            w.Write(0); // struct members
            if (cls != EffectParameterClass.Object)
                for (int i = 0; i < rows * columns; i++)
                    w.Write(0f);
        }

        static void WriteShader(BinaryWriter w, bool vertex, string glsl)
        {
            w.Write(vertex);
            byte[] code = Encoding.ASCII.GetBytes(glsl);
            w.Write(code.Length);
            w.Write(code);
            w.Write((byte)0); // samplers
            w.Write((byte)0); // constant buffers
            w.Write((byte)0); // attributes
        }
    }
}
