namespace SecondOpinion {
  public struct DocumentDimensions {
    public int Width;
    public int Height;
  }

  public enum DocumentVersionOptions {
    Original,
    Thumbnail,
    Preview,
    // Other names the callers use for the same three files.
    None = Original, Current = Original, FULLSIZE = Original,
    Tiny = Thumbnail, THUMBNAIL = Thumbnail, TransformForThumbnail = Thumbnail,
    Medium = Preview, PREVIEW = Preview, TransformForPreview = Preview
  }
}
