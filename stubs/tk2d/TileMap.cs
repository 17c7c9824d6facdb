// Stand-in for the 2D Toolkit add-on's tile map namespace, written for this project: the add-on is
// a paid Unity package that no registry serves. wallColor names the namespace and calls nothing in it.
namespace tk2dRuntime.TileMap { }
