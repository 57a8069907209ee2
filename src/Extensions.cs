/// <summary>
/// Namespace imported by the tutorial states; it holds no types of its own yet.
/// </summary>
namespace Extensions {
}
