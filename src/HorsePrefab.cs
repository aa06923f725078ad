/*
 * Unity component that shows one horse by pushing body, mane, spots and markings data into UI
 * Image components and the name into an InputField. Instantiation must run first: it stores the
 * body, mane and persistence objects, tints the body and mane images and shows the stored name.
 * SetName with overrideName needs the persistence object saved by Instantiation. Spots and
 * markings are optional and applied through their own setters, each assigning sprites and then
 * enabling its images. AddManeImages and RemoveManeImages change which images later mane tinting
 * reaches.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using WelbeVel.HorseBraiding.SaveLoad;

public class HorsePrefab : MonoBehaviour, IHorse {

    /// <summary>
    /// Every entry is tinted by SetBodyColor, so the array must be assigned in the Inspector or the
    /// tint loop throws.
    /// </summary>
    [SerializeField]
    [Header("Body Image")]
    private Image[] _bodyImages;
    [SerializeField]
    [Header("Mane Images")]
    private Image[] _maneImages;
    [SerializeField]
    [Header("Markings Image Head (Optional)")]
    private Image _markingsImageHead;
    [SerializeField]
    [Header("Markings Image Body (Optional)")]
    private Image _markingsImageBody;
    [Header("Spots Image Head (Optional)")]
    [SerializeField]
    private Image _spotsImageHead;
    [Header("Spots Image Body (Optional)")]
    [SerializeField]
    private Image _spotsImageBody;
    [SerializeField]
    [Header("Horse Name")]
    private InputField _nameText;

    private IHorsePersitent _persitent;
    private IHorseBody _body;
    private IHorseMane _mane;
    private IHorseSpots _spots;
    private IHorseMarkings _markings;

    private BaseHorse m_baseHorse;

    public GameObject GetGameObject {
        get {
            return gameObject;
        }
    }

    public BaseHorse HorseBase {
        get {
            return m_baseHorse;
        }
        set {
            m_baseHorse = value;
        }
    }

    public InputField NameText {
        get {
            return _nameText;
        }
        set {
            _nameText = value;
        }
    }

    /// <summary>
    /// Each argument must be non-null; the checks run before any field is stored.
    /// </summary>
    public void Instantiation(IHorseBody body, IHorseMane mane, IHorsePersitent persitent) {
        if (body == null) {
            throw new ArgumentNullException("body");
        }

        if (mane == null) {
            throw new ArgumentNullException("mane");
        }

        if (persitent == null) {
            throw new ArgumentNullException("persitent");
        }

        _body = body;
        _mane = mane;
        _persitent = persitent;

        SetBodyColor(_body.Color);
        SetManeColor(_mane.Color);

        // Passing false only updates the text field, so showing a loaded horse does not write its
        // name back to the persistence object.
        SetName(_persitent.Name, false);
    }

    public void SetHorseSpots(IHorseSpots horseSpots) {
        if (horseSpots == null) {
            throw new ArgumentNullException("horseSpots");
        }

        _spots = horseSpots;

        // A null head or body sprite throws before the images are enabled, though the head sprite
        // may already have been assigned.
        SetSpotsHeadSprite(_spots.HeadSpots);
        SetSpotsBodySprite(_spots.BodySpots);

        if (_spotsImageHead != null) {
            _spotsImageHead.enabled = true;
        }

        if (_spotsImageBody != null) {
            _spotsImageBody.enabled = true;
        }
    }

    public void SetHorseMarkings(IHorseMarkings horseMarkings) {
        if (horseMarkings == null) {
            throw new ArgumentNullException("horseMarkings");
        }

        _markings = horseMarkings;

        // Both sprite setters throw on null, so the color and enabling below only happen once both
        // marking sprites exist.
        SetMarkingsHeadSprite(_markings.HeadMarkings);
        SetMarkingsBodySprite(_markings.BodyMarkings);
        SetMarkingsColor(_markings.MarkingColor);

        if (_markingsImageHead != null) {
            _markingsImageHead.enabled = true;
        }

        if (_markingsImageBody != null) {
            _markingsImageBody.enabled = true;
        }
    }

    /// <summary>
    /// A null name throws. With overrideName true the name is also passed to the persistence
    /// object, which must already be set by Instantiation; otherwise only the field text changes.
    /// </summary>
    public void SetName(string name, bool overrideName = false) {
        if (name == null) {
            throw new ArgumentNullException("name");
        }

        if (_nameText != null) {
            _nameText.text = name;
        }

        if (overrideName) {
            _persitent.SetName(name, overrideName);
        }
        
    }

    private void SetBodyColor(Color color)
    {
        foreach (Image image in _bodyImages)
        {
            // Only RGB comes from the argument and each image keeps its own alpha: color (1, 0, 0,
            // 1) on an image with alpha 0.5 gives (1, 0, 0, 0.5).
            color = new Color(color.r, color.g, color.b, image.color.a);

            image.color = color;
        }
    }

    /// <summary>
    /// Same alpha-keeping tint for the mane images; after RemoveManeImages the array is null and
    /// the loop throws.
    /// </summary>
    private void SetManeColor(Color color)
    {
        foreach (Image image in _maneImages)
        {
            color = new Color(color.r, color.g, color.b, image.color.a);

            image.color = color;
        }
    }

    /// <summary>
    /// Unlike body and mane, markings take the full color including alpha, and optional images that
    /// are not assigned are skipped.
    /// </summary>
    private void SetMarkingsColor(Color color) {
        if (_markingsImageHead != null) {
            _markingsImageHead.color = color;
        }

        if (_markingsImageBody != null) {
            _markingsImageBody.color = color;
        }
    }

    private void SetBodySprites(Sprite[] sprites) {
        if (sprites == null) {
            throw new ArgumentNullException("sprites");
        }

        if (_bodyImages == null) {
            throw new NullReferenceException("_bodyImages");
        }

        for (int i = 0; i < _bodyImages.Length; i++) {
            var image = _bodyImages[i];
            // Sprite i goes to image i, so the sprite array must be at least as long as
            // _bodyImages or indexing throws; extra sprites are ignored.
            var sprite = sprites[i];

            // Together these two checks copy the sprite, null or not, onto each non-null image and
            // skip null image slots.
            if (image != null && sprite != null) {
                image.sprite = sprite;
            }

            if (image != null && sprite == null) {
                image.sprite = null;
            }
        }
    }

    /// <summary>
    /// Same index-by-index mapping as SetBodySprites, applied to the mane images.
    /// </summary>
    private void SetManeSprites(Sprite[] sprites) {
        if (sprites == null) {
            throw new ArgumentNullException("sprites");
        }

        if (_maneImages == null) {
            throw new NullReferenceException("_maneImages");
        }

        for (int i = 0; i < _maneImages.Length; i++) {
            var image = _maneImages[i];
            var sprite = sprites[i];

            if (image != null && sprite != null) {
                image.sprite = sprite;
            }

            if (image != null && sprite == null) {
                image.sprite = null;
            }
        }
    }

    public void AddManeImages(Image[] images) {
        // New images come first and existing ones after; after RemoveManeImages this throws,
        // because MergeArrays reads the length of both arrays.
        _maneImages = MergeArrays(images, _maneImages);
    }

    public void RemoveManeImages()
    {
        _maneImages = null;
    }

    /// <summary>
    /// Copies array1 and then array2 into a new array: for lengths 2 and 3 the result has 5 items,
    /// with array2 starting at index 2.
    /// </summary>
    T[] MergeArrays<T>(T[] array1, T[] array2) {
        T[] result = new T[array1.Length + array2.Length];

        for (int i = 0; i < array1.Length; i++) {
            result[i] = array1[i];
        }

        for (int i = 0; i < array2.Length; i++) {
            result[array1.Length + i] = array2[i];
        }

        return result;
    }

    void SetMarkingsHeadSprite(Sprite sprite) {
        if (sprite == null) {
            throw new ArgumentNullException("sprite");
        }

        if (_markingsImageHead != null) {
            _markingsImageHead.sprite = sprite;
            // SetNativeSize resizes the image to the sprite's pixel size, while the spot setters
            // keep their images' existing size.
            _markingsImageHead.SetNativeSize();
        }
    }

    void SetMarkingsBodySprite(Sprite sprite) {
        if (sprite == null) {
            throw new ArgumentNullException("sprite");
        }

        if (_markingsImageBody != null) {
            _markingsImageBody.sprite = sprite;
            _markingsImageBody.SetNativeSize();
        }
    }

    void SetSpotsHeadSprite(Sprite sprite) {
        if (sprite == null) {
            throw new ArgumentNullException("sprite");
        }

        if (_spotsImageHead != null) {
            _spotsImageHead.sprite = sprite;
        }
    }

    void SetSpotsBodySprite(Sprite sprite) {
        if (sprite == null) {
            throw new ArgumentNullException("sprite");
        }

        if (_spotsImageBody != null) {
            _spotsImageBody.sprite = sprite;
        }
    }
}
