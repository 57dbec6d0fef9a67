/*
 * Holds one emitter entry loaded through the XNA content pipeline: a ship type, timing values, a
 * position and a list of path nodes. EmittersContentReader rebuilds each entry from binary content
 * by reading those fields in a fixed order. ETime, Active and Defunct are marked
 * ContentSerializerIgnore, so they carry only runtime state and are never loaded from content.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace TaldadexLibrary
{
    /// <summary>
    /// Plain data holder whose public properties are read and written directly, with no checks on
    /// any value.
    /// </summary>
    public class Emitters
    {
        int shipType;
        float delay;
        float emitterTime;
        float eDuration;
        float eTime;

        Vector3 position;

        bool active;
        bool defunct;

        List<PathNode> pathNode;

        public int ShipType
        {
            get { return shipType; }
            set { shipType = value; }
        }

        public float Delay
        {
            get { return delay; }
            set { delay = value; }
        }

        public float EmitterTime
        {
            get { return emitterTime; }
            set { emitterTime = value; }
        }

        public float EDuration
        {
            get { return eDuration; }
            set { eDuration = value; }
        }

        /// <summary>
        /// The content serializer skips this property, so it starts at the float default of 0 after
        /// loading.
        /// </summary>
        [ContentSerializerIgnore]
        public float ETime
        {
            get { return eTime; }
            set { eTime = value; }
        }

        public Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }

        public List<PathNode> PathNode
        {
            get { return pathNode; }
            set { pathNode = value; }
        }

        /// <summary>
        /// Not serialized, so a freshly loaded emitter starts with Active false.
        /// </summary>
        [ContentSerializerIgnore]
        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        [ContentSerializerIgnore]
        public bool Defunct
        {
            get { return defunct; }
            set { defunct = value; }
        }

        //constructor
        public Emitters()
        {
            // Sets defunct to false explicitly, which matches the bool default. Every new emitter
            // therefore starts neither active nor defunct.
            defunct = false;
        }
    }

    public class EmittersContentReader : ContentTypeReader<Emitters>
    {
        /// <summary>
        /// Ignores existingInstance and always builds a new Emitters. The reads must follow the
        /// exact order and types in which the values were written: one Int32, three Singles, a
        /// Vector3, then the list object.
        /// </summary>
        protected override Emitters Read(ContentReader input, Emitters existingInstance)
        {
            Emitters emitter = new Emitters();

            emitter.ShipType = input.ReadInt32();
            emitter.Delay = input.ReadSingle();
            emitter.EmitterTime = input.ReadSingle();
            emitter.EDuration = input.ReadSingle();
            emitter.Position = input.ReadVector3();
            // The list is read through ReadObject, which resolves the type reader for
            // List<PathNode> and so relies on one being registered for PathNode.
            emitter.PathNode = input.ReadObject<List<PathNode>>();

            return emitter;

        }
    }
}
