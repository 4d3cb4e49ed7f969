namespace ibex4.fontdatabase {
}
