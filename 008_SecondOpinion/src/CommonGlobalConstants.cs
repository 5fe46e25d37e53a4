namespace SecondOpinion {
  public struct DocumentDimensions {
    public int Width;
    public int Height;
  }

  public enum DocumentVersionOptions {
    Original,
    Thumbnail,
    Preview
  }
}
