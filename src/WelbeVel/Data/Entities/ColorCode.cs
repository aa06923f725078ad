/*
 * Defines the serializable color entry, a list-backed store for such entries, and a typed
 * repository over any store. ColorCodeRepository checks its arguments and passes each call on to
 * an IContext. When that IContext is a ColorCodeContext, the entries live in a list and lookups go
 * by ColorID, with a factory-made default when nothing matches. A context built from an existing
 * list works on that same list, so changes also show in the caller's list.
 */
using System;
using UnityEngine;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Entities
{
    [Serializable]
    public class ColorCode
    {
        public string ColorID;
        public string HexValue;

        /// <summary>
        /// Adds '#' in front of the stored hex digits and parses them, so HexValue "ff0000" gives
        /// opaque red. An empty HexValue skips parsing and returns new Color(), with all four
        /// channels at zero. A null HexValue is not empty, so it reaches the parser as just "#".
        /// </summary>
        public Color GetColor()
        {
            Color color = new Color();
            if (HexValue != string.Empty)
            {
                ColorUtility.TryParseHtmlString("#"+HexValue, out color);
            }
            return color;
        }
    }


    public class ColorCodeContext : Context
    {
        readonly System.Collections.Generic.List<ColorCode> _colorCodes;
        readonly IColorCodeFactory _factory;

        public ColorCodeContext(IColorCodeFactory factory)
        {
            _colorCodes = new System.Collections.Generic.List<ColorCode>();
            _factory = factory;
        }

        /// <summary>
        /// Keeps the given list itself, not a copy, so Add, Delete and DeleteAll on this context
        /// change the caller's list; a null list throws at once.
        /// </summary>
        public ColorCodeContext(System.Collections.Generic.List<ColorCode> colorCodes, IColorCodeFactory factory)
        {
            if (colorCodes == null)
            {
                throw new ArgumentNullException("colorcodes");
            }

            _colorCodes = colorCodes;

            _factory = factory;
        }

        public override void Add(object objectToAdd)
        {
            // The base class sees the object before the type check, so a non-ColorCode argument
            // throws only after base.Add has already run.
            base.Add(objectToAdd);

            if (_colorCodes == null)
            {
                throw new ArgumentNullException("colorcodes");
            }

            var colorcode = objectToAdd as ColorCode;

            if (colorcode == null)
            {
                throw new NullReferenceException("colorcode");
            }

            _colorCodes.Add(colorcode);
        }

        public override void Delete(object objectToDelete)
        {
            base.Delete(objectToDelete);

            if (_colorCodes == null)
            {
                throw new ArgumentNullException("colorcodes");
            }

            var colorcode = objectToDelete as ColorCode;

            if (colorcode == null)
            {
                throw new NullReferenceException("colorcode");
            }

            // Removes the first entry equal to the argument. ColorCode does not override Equals,
            // so the match is by reference, and a missing entry is ignored without error.
            _colorCodes.Remove(colorcode);
        }

        public override void DeleteAll()
        {
            if (_colorCodes == null)
            {
                throw new ArgumentNullException("colorcodes");
            }

            _colorCodes.Clear();
        }

        public override object Get(string name)
        {
            if (_colorCodes == null)
            {
                throw new ArgumentNullException("colorcodes");
            }

            ColorCode colorCode = null;

            // The loop does not stop at a match, so with duplicate ColorIDs the last one in the
            // list wins; the comparison is exact and case-sensitive.
            foreach (var cc in _colorCodes)
            {
                if (cc.ColorID.Equals(name))
                {
                    colorCode = cc;
                }
            }

            // The default from the factory is returned but not added to the list, so a later
            // GetAll does not include it.
            if (colorCode == null)
            {
                Debug.LogWarning("The ColorCode is null, so I return a empty one.");
                colorCode = _factory.GetColorCode();
            }

            return colorCode;
        }

        public override object[] GetAll()
        {
            if (_colorCodes == null)
            {
                throw new ArgumentNullException("colorcodes");
            }

            // ToArray returns a new array, so changes to the array leave the list alone, but the
            // ColorCode objects in it are shared.
            return _colorCodes.ToArray();

        }
    }

    public class ColorCodeRepository : IRepository<ColorCode, string>, IColorCodeRepository
    {
        IContext _context;

        public ColorCodeRepository(IContext context)
        {
            SetContext(context);
        }

        public void SetContext(IContext context)
        {
            if (context == null)
            {
                throw new NullReferenceException("context");
            }

            _context = context;
        }

        public void Add(ColorCode entity)
        {
            if (_context == null)
            {
                throw new NullReferenceException("context");
            }

            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            _context.Add(entity);
        }

        public ColorCode Get(string id)
        {
            if (_context == null)
            {
                throw new NullReferenceException("context");
            }

            // The as cast gives null when the context returns something other than a ColorCode.
            // With ColorCodeContext, an unknown id gives the factory default rather than null.
            return _context.Get(id) as ColorCode;
        }

        public void Delete(ColorCode entity)
        {
            if (_context == null)
            {
                throw new NullReferenceException("context");
            }

            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            _context.Delete(entity);

        }

        public void DeleteAll()
        {
            if (_context == null)
            {
                throw new NullReferenceException("context");
            }

            _context.DeleteAll();

        }

        public ColorCode[] GetAll()
        {
            if (_context == null)
            {
                throw new NullReferenceException("context");
            }

            // The context's array is really a ColorCode array, so this cast succeeds.
            return _context.GetAll() as ColorCode[];

        }
    }
}
