/*
 * Reskins an animated sprite on every frame, in edit mode too. After the Animator sets a frame,
 * LateUpdate swaps in the sprite with the same name from the Resources path built from Name and
 * Skin, so one animation serves every skin.
 */
using UnityEngine;

[ExecuteInEditMode, RequireComponent(typeof(Animator))]
public class Npc : MonoBehaviour
{
    public string Name;

    public string Skin ="1";

    Sprite[] _sprites;
    SpriteRenderer _image;
    Animator _animator;
    string _path;

    void Awake()
    {
        _image = GetComponent<SpriteRenderer>();
        _animator = GetComponent<Animator>();

        Load();
    }

    void Load()
    {
        var path = "Npc/" + Name + Skin;

        // Sprites are reloaded only when Name or Skin has changed.
        if (!path.Equals(_path))
        {
            _path = path;
            _sprites = Resources.LoadAll<Sprite>(_path);
        }
    }

    void LateUpdate()
    {
        if (_image == null || _image.sprite == null)
            return;

        Load();

        var name = _image.sprite.name;
        var sprite = System.Array.Find(_sprites, item => item.name == name);

        if (sprite)
            _image.sprite = sprite;        
    }
}
