namespace uTools {
public enum PlayDirection {
	Reverse = -1,
	Toggle = 0,
	Forward = 1
}
} // namespace
